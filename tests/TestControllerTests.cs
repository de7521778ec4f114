/*
 * Exercises TestController against the TestProcedureDB database and reads rows back from the grid
 * model of the returned views. Each test instance gets a fresh GUID tag, stored as Description, so
 * Listed keeps only that test's rows whatever else the table holds. The assertions expect user ids
 * 1 and 2 to resolve to fixed names.
 */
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
    // Marks the tests that one test makes
    string tag = Guid.NewGuid().ToString();

    /// <summary>
    /// The casts expect a ViewResult whose model is a GridModel of Test; any other result throws.
    /// </summary>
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
        // User 2's row is dated later than user 1's, so ordering by CreatedOn must reverse
        // insertion order.
        new Database("TestProcedureDB").Execute("INSERT INTO Test (Name, Description, CreatedBy, CreatedOn) VALUES (@0, @1, @2, @3), (@0, @1, @4, @5)",
            "listed", tag, 2, new DateTime(2001, 1, 2), 1, new DateTime(2001, 1, 1));

        var tests = Listed(new TestController().Index());

        Assert.Equal(new[] { "Ann Tester", "Bob Checker" }, tests.Select(t => t.User.Name));
    }

    [Fact]
    public void CreateInsertsWithTheChosenUserAndNothingWithoutOne()
    {
        // An empty user id must be rejected through ModelState rather than inserted.
        Assert.False(((ViewResult)Create("")).ViewData.ModelState.IsValid);

        Assert.Equal("Bob Checker", Listed(Create("2")).Single().User.Name);
    }

    [Fact]
    public void SaveUpdatesNameDescriptionAndCreatorButNotCreatedOn()
    {
        var created = Listed(Create("1")).Single();

        // The posted Test has no CreatedOn, so the stored value must survive.
        new TestController().Save(new Test { ID = created.ID, Name = "saved", Description = tag }, new FormCollection { { "User", "2" } });

        var saved = Listed(new TestController().Index()).Single();
        Assert.Equal("saved", saved.Name);
        Assert.Equal("Bob Checker", saved.User.Name);
        Assert.Equal(created.CreatedOn, saved.CreatedOn);
        // Saving without a User field must fail validation.
        Assert.False(((ViewResult)new TestController().Save(saved, new FormCollection())).ViewData.ModelState.IsValid);
    }

    [Fact]
    public void DeleteRemovesTheTest()
    {
        var created = Listed(Create("1")).Single();

        new TestController().Delete(created.ID, new FormCollection());

        Assert.Empty(Listed(new TestController().Index()));
    }
}
