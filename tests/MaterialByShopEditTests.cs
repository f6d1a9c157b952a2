/*
 * Drives the material-by-shop edit page over HTTP through CPage, then checks its lists, grid,
 * startup script and stored rows through CTestDB. Each test seeds its own rows from a base b, so
 * tests share no rows. Each test then fills the level, group and dept lists in that order, because
 * the tests expect each list to be rendered only after the list above it has a live choice.
 */
using System.Collections.Generic;
using Xunit;

// Each test seeds rows numbered from its own b (see CTestDB.Seed) and uses b as its KeyID.
public class MaterialByShopEditTests
{
    // The page with level, group and dept b chosen, so that the grid lists dept b's materials.
    static CPage OpenDept(int b, string query)
    {
        // Each Choose posts back and replaces Html, so the group list holds level b's groups only
        // after the first call, and so on down to the dept.
        CPage page = new CPage("KeyID=" + b + query);
        page.Choose("ddlMaterialLevel", b.ToString());
        page.Choose("ddlMaterialGroup", b.ToString());
        page.Choose("ddlMaterialDept", b.ToString());
        return page;
    }

    [Fact]
    public void OpenShowsThaiTextsAndLiveLevelsOnly()
    {
        // Seed also deletes the setting rows of group 91000, so a rerun starts from the same
        // state.
        CTestDB.Seed(91000);
        CPage page = new CPage("KeyID=91000");

        Assert.Contains("<span id=\"Label2\">กลับหน้าหลัก</span>", page.Html);
        List<string> levels = page.Options("ddlMaterialLevel");
        // -1 is the prompt entry and comes first. 91001 is the seeded deleted level.
        Assert.Equal("-1", levels[0]);
        Assert.Contains("91000", levels);
        Assert.DoesNotContain("91001", levels);
        // With no level chosen, neither list is rendered, so Options returns an empty list.
        Assert.Empty(page.Options("ddlMaterialGroup"));
        Assert.Empty(page.Options("ddlMaterialDept"));
    }

    [Fact]
    public void ChoosingALevelListsItsLiveGroups()
    {
        CTestDB.Seed(92000);
        CPage page = new CPage("KeyID=92000");
        page.Choose("ddlMaterialLevel", "92000");

        // Group 92001 is under level 92000 but is deleted, so only the prompt and 92000 are left.
        Assert.Equal(new List<string> { "-1", "92000" }, page.Options("ddlMaterialGroup"));
        Assert.Empty(page.Options("ddlMaterialDept"));
    }

    [Fact]
    public void ChoosingAGroupListsItsLiveDepts()
    {
        CTestDB.Seed(93000);
        CPage page = new CPage("KeyID=93000");
        page.Choose("ddlMaterialLevel", "93000");
        page.Choose("ddlMaterialGroup", "93000");

        Assert.Equal(new List<string> { "-1", "93000" }, page.Options("ddlMaterialDept"));
    }

    [Fact]
    public void ChoosingADeptListsItsLiveMaterialsNotYetInTheGroup()
    {
        CTestDB.Seed(94000);
        // 94002 is already in the group and 94003 is deleted, so only 94001 should reach the grid.
        CTestDB.Execute("insert into materialdocumenttypeselectsetting (SettingGroupID, DocumentTypeID, MaterialID) values (94000, '39', 94002)");
        CPage page = OpenDept(94000, "");

        Assert.Equal(new List<string> { "94001" }, new List<string>(page.Grid().Keys));
        Assert.Contains("<th scope=\"col\">รหัส สินค้า</th>", page.Html);
        // The cells are ID, code, group name, dept name and material name, as seeded.
        Assert.Contains("<td>94001</td><td>M1</td><td>G</td><td>D</td><td>M</td>", page.Html);
        Assert.Contains("onmouseover=\"currentcolor=this.style.backgroundColor;", page.Html);
        Assert.Equal("ShowTypeshow();", page.Script());
    }

    [Fact]
    public void SelectAllAndClearTickAndClearEveryRow()
    {
        CTestDB.Seed(95000);
        CPage page = OpenDept(95000, "");

        // An empty map posts only the event target. Values follows row order: 95001, then 95002.
        page.PostBack("LinkButtonSelect", new Dictionary<string, string>());
        Assert.Equal(new[] { true, true }, page.Grid().Values);
        page.PostBack("LinkButtonClear", new Dictionary<string, string>());
        Assert.Equal(new[] { false, false }, page.Grid().Values);
    }

    [Fact]
    public void AddStoresEachTickedMaterialForEachDocType()
    {
        CTestDB.Seed(96000);
        // With two document types, two ticked materials give 2 × 2 = 4 rows, which Settings sorts
        // as text.
        CPage page = OpenDept(96000, "&DocType=5,7");
        page.Add("96001", "96002");

        Assert.Equal(new List<string> { "96001:5", "96001:7", "96002:5", "96002:7" }, CTestDB.Settings(96000));
        Assert.Equal("alert('ทำการเพิ่มเรียบร้อย');location.replace('MaterialByShopDetail.aspx?KeyID=96000');", page.Script());
    }

    [Fact]
    public void AddToANewGroupLinksItToEveryLiveShopWithALevel()
    {
        CTestDB.Seed(97000);
        // 97001 has level 0 and 97002 is deleted, so of these shops only level 97005 should be
        // linked.
        CTestDB.Execute("delete from shop_data where ShopID between 97000 and 97099");
        CTestDB.Execute("insert into shop_data (ShopID, ShopName, ProductLevelID, Deleted) values (97000, 'S', 97005, 0), (97001, 'S', 0, 0), (97002, 'S', 97006, 1)");
        CPage page = OpenDept(97000, "&New=1");
        page.Add("97001");

        // A new group with no DocType and no stored types falls back to type 39.
        Assert.Equal(new List<string> { "97001:39" }, CTestDB.Settings(97000));
        List<string> linked = CTestDB.Column("select ProductLevelID from materialdocumenttypeselectsettingshop where SettingGroupID = 97000 order by 1");
        Assert.Contains("97005", linked);
        // Other shops may also have levels, so the expected list is every live shop with a nonzero
        // ProductLevelID.
        Assert.Equal(CTestDB.Column("select ProductLevelID from shop_data where Deleted = 0 and ProductLevelID <> 0 order by 1"), linked);
        Assert.Equal("alert('ทำการเพิ่มเรียบร้อย');location.replace('MaterialByShopManagement.aspx?');", page.Script());
    }

    [Fact]
    public void AddWithNothingTickedWritesNothing()
    {
        CTestDB.Seed(98000);
        CPage page = OpenDept(98000, "&New=1");
        // With no IDs, this posts bntOk with no box ticked.
        page.Add();

        // Even with New=1, nothing is stored, and the page alerts instead of redirecting.
        Assert.Empty(CTestDB.Settings(98000));
        Assert.Empty(CTestDB.Column("select ProductLevelID from materialdocumenttypeselectsettingshop where SettingGroupID = 98000"));
        Assert.Equal("alert('กรุณาเลือกรายการที่ต้องการ  หรือ กดยกเลิก');", page.Script());
    }

    [Fact]
    public void WithoutDocTypeAddUsesTheGroupsTypesElse39()
    {
        CTestDB.Seed(99000);
        OpenDept(99000, "").Add("99001");
        Assert.Equal(new List<string> { "99001:39" }, CTestDB.Settings(99000));

        // Storing type 8 for the deleted 99003 gives the group a second stored type.
        CTestDB.Execute("insert into materialdocumenttypeselectsetting (SettingGroupID, DocumentTypeID, MaterialID) values (99000, '8', 99003)");
        OpenDept(99000, "").Add("99002");
        // 99002 gets both of the group's types, 39 and 8, and the earlier rows remain.
        Assert.Equal(new List<string> { "99001:39", "99002:39", "99002:8", "99003:8" }, CTestDB.Settings(99000));
    }

    [Fact]
    public void APromptChoiceAlertsAndHidesTheListsBelow()
    {
        // Each step first picks a real entry so that the list below exists, then picks the prompt
        // -1.
        CTestDB.Seed(90000);
        CPage page = new CPage("KeyID=90000");
        page.Choose("ddlMaterialLevel", "90000");
        page.Choose("ddlMaterialLevel", "-1");
        // The prompt choice alerts and calls ShowTypeHiden(), and the group list is no longer
        // rendered.
        Assert.Equal("alert('กรุณาเลือก ประเภทหมวดคลัง');ShowTypeHiden();", page.Script());
        Assert.Empty(page.Options("ddlMaterialGroup"));

        page.Choose("ddlMaterialLevel", "90000");
        page.Choose("ddlMaterialGroup", "90000");
        page.Choose("ddlMaterialGroup", "-1");
        Assert.Equal("alert('กรุณาเลือก ประเภทกลุ่มสินค้า');ShowTypeHiden();", page.Script());
        Assert.Empty(page.Options("ddlMaterialDept"));

        page.Choose("ddlMaterialGroup", "90000");
        page.Choose("ddlMaterialDept", "90000");
        page.Choose("ddlMaterialDept", "-1");
        Assert.Equal("alert('กรุณาเลือก ประเภทหมวดสินค้า');ShowTypeHiden();", page.Script());
    }
}
