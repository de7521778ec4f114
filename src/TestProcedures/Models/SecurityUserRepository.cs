/*
 * Reads every SecurityUser row, ordered by Name, through a new Database on the TestProcedureDB
 * connection string.
 */
using System.Collections.Generic;
using PetaPoco;

namespace TestProcedures.Models
{
    public class SecurityUserRepository
    {
        public IEnumerable<SecurityUser> GetAll()
        {
            var dbFactory = new Database("TestProcedureDB");
            return dbFactory.Query<SecurityUser>("SELECT * FROM SecurityUser Order By Name");
        }
    }
}
