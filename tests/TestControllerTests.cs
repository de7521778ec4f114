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
    // The description of the tests that one test makes, to tell them apart
    string tag = Guid.NewGuid().ToString();

    Test[] Listed(ActionResult result)
    {
        return ((GridModel)((ViewResult)result).Model).Data.Cast<Test>().Where(t => t.Description == tag).ToArray();
    }

    ActionResult Create(string user)
    {
        return new TestController().Create(new FormCollection { { "User", user }, { "Name", "created" }, { "Description", tag } });
    }

    [Fact]
    public void IndexListsTestsWithCreatorsNamesInCreatedOnOrder()
    {
        new Database("TestProcedureDB").Execute("INSERT INTO Test (Name, Description, CreatedBy, CreatedOn) VALUES (@0, @1, @2, @3), (@0, @1, @4, @5)",
            "listed", tag, 2, new DateTime(2001, 1, 2), 1, new DateTime(2001, 1, 1));

        var tests = Listed(new TestController().Index());

        Assert.Equal(new[] { "Ann Tester", "Bob Checker" }, tests.Select(t => t.User.Name));
    }

    [Fact]
    public void CreateInsertsWithTheChosenUserAndNothingWithoutOne()
    {
        Assert.Null(((ViewResult)Create("")).Model);

        Assert.Equal("Bob Checker", Listed(Create("2")).Single().User.Name);
    }

    [Fact]
    public void SaveUpdatesNameDescriptionAndCreatorButNotCreatedOn()
    {
        var created = Listed(Create("1")).Single();

        new TestController().Save(new Test { ID = created.ID, Name = "saved", Description = tag }, new FormCollection { { "User", "2" } });

        var saved = Listed(new TestController().Index()).Single();
        Assert.Equal("saved", saved.Name);
        Assert.Equal("Bob Checker", saved.User.Name);
        Assert.Equal(created.CreatedOn, saved.CreatedOn);
    }

    [Fact]
    public void DeleteRemovesTheTest()
    {
        var created = Listed(Create("1")).Single();

        new TestController().Delete(created.ID, new FormCollection());

        Assert.Empty(Listed(new TestController().Index()));
    }
}
