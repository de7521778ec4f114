using System;
using System.Linq;
using System.Web.Mvc;
using PetaPoco;
using Telerik.Web.Mvc;
using TestProcedures.Controllers;
using TestProcedures.Models;
using Xunit;

public class TestControllerTests
{
    // The listed tests that one test made, told apart by their description
    static Test[] Listed(ActionResult result, string tag)
    {
        return ((GridModel)((ViewResult)result).Model).Data.Cast<Test>().Where(t => t.Description == tag).ToArray();
    }

    [Fact]
    public void IndexListsTestsWithCreatorsNamesInCreatedOnOrder()
    {
        var tag = Guid.NewGuid().ToString();
        var sql = "INSERT INTO Test (Name, Description, CreatedBy, CreatedOn) VALUES (@0, @1, @2, @3)";
        new Database("TestProcedureDB").Execute(sql, "later", tag, 2, new DateTime(2001, 1, 2));
        new Database("TestProcedureDB").Execute(sql, "earlier", tag, 1, new DateTime(2001, 1, 1));

        var tests = Listed(new TestController().Index(), tag);

        Assert.Equal(new[] { "earlier", "later" }, tests.Select(t => t.Name));
        Assert.Equal(new[] { "Ann Tester", "Bob Checker" }, tests.Select(t => t.User.Name));
    }
}
