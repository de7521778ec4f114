/*
 * Reads and writes Test rows, each method opening a new Database on the TestProcedureDB connection
 * string.
 */
using System;
using System.Collections.Generic;
using PetaPoco;

namespace TestProcedures.Models
{
    public class TestRepository
    {
        public IEnumerable<Test> GetAll()
        {
            var dbFactory = new Database("TestProcedureDB");
            // A Name column repeated after T.* is mapped to SecurityUser, so each Test's User gets
            // only its creator's Name. The inner join drops tests whose CreatedBy matches no user.
            return dbFactory.Query<Test, SecurityUser>("SELECT T.*, U.Name FROM TEST T INNER JOIN SecurityUser U on U.ID = T.CREATEDBY Order By CreatedOn");
        }

        public void Insert(Test testModel)
        {
            var dbFactory = new Database("TestProcedureDB");
            // CreatedOn must be set here because Insert writes it from the object as it stands.
            testModel.CreatedOn = DateTime.Now;
            dbFactory.Insert(testModel);
        }

        public void Update(Test testModel)
        {
            var dbFactory = new Database("TestProcedureDB");
            dbFactory.Execute("UPDATE Test SET Name = @0, Description = @1, CreatedBy = @2 WHERE ID = @3",
                testModel.Name, testModel.Description, testModel.CreatedBy, testModel.ID);
        }

        public void Delete(int id)
        {
            var dbFactory = new Database("TestProcedureDB");
            dbFactory.Execute("DELETE FROM Test WHERE ID = @0", id);
        }
    }
}
