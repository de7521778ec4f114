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
            return dbFactory.Query<Test, SecurityUser>("SELECT T.*, U.Name FROM TEST T INNER JOIN SecurityUser U on U.ID = T.CREATEDBY Order By CreatedOn");
        }

        public void Insert(Test testModel)
        {
            var dbFactory = new Database("TestProcedureDB");
            testModel.CreatedOn = DateTime.Now;
            dbFactory.Insert(testModel);
        }
    }
}
