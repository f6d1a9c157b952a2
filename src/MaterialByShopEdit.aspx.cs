/*
 * Lets a user pick products and add them to the document-type settings of the setting group given
 * by the KeyID query parameter. Three dropdowns cascade, from inventory level to product group to
 * product department, and each choice fills or shows the next one. Once all three are chosen, the
 * grid lists that department's products, minus those already in the group. The add button inserts
 * one settings row for each checked product and document type. It may then run SQL held in the
 * session and register the group for every shop. Every handler writes its client alert or call
 * into the shared script field, and ScriptManager emits it at the end of the request.
 */
using System;
using System.Data;
using System.Collections;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using POSMySQL;
using MySql.Data.MySqlClient;
using POSMySQL.POSControl;
using BackOfficeClass.Configuration;

public partial class MaterialByShopEdit : System.Web.UI.Page
{
    /// <summary>
    /// Replaced in Page_Load by the connection from EstablishConnection, which every query on the
    /// page uses and OnUnload closes.
    /// </summary>
    MySqlConnection objConn = new MySqlConnection();
    CDBUtil objDB = new CDBUtil();
    /// <summary>
    /// Used only by InsertAllshop to read the shop list.
    /// </summary>
    CCategory getDataInfo = new CCategory();
    
    public string optionCmd = "";
    /// <summary>
    /// Setting group key, copied from the query string on every request and used in all lookups and
    /// inserts.
    /// </summary>
    public string KeyID = "";

    /// <summary>
    /// Client script run after the response loads. It starts empty on each request, and bntOk_Click
    /// treats a non-empty value as an error already reported.
    /// </summary>
    public string script = "";
 

    /// <summary>
    /// Runs on every request, before the event handlers. So the theme, connection and KeyID are
    /// always ready when a handler runs.
    /// </summary>
    protected void Page_Load(object sender, EventArgs e)
    {
        // Language 2 is the default. Every method reads the session value again rather than
        // passing it along.
        if (Session["LangID"] == null) Session["LangID"] = 2;
        int lang = Convert.ToInt32(Session["LangID"]);
        setTheme(lang);

        objConn = objDB.EstablishConnection();

        // The KeyID parameter must be present, because ToString is called on it directly.
        KeyID = Request.QueryString["KeyID"].ToString();

        // Fills the first dropdown only on the first load. On postbacks the dropdowns keep their
        // items through view state, and the handlers rebuild the lower ones.
        if (!IsPostBack)
        {
            IntMaterialLevel();
        }

    }
    /// <summary>
    /// Language 2 gets the Thai labels and any other value gets English. Header indexes 1 to 5 must
    /// match the grid's columns, and column 1 is also the ID cell that checkedProduct reads.
    /// </summary>
    protected void setTheme(int lang)
    {

        if (lang == 2)
        {

            Label2.Text = "กลับหน้าหลัก";

            ddlMaterialLevel.ToolTip = "หมวดคลัง";
            ddlMaterialGroup.ToolTip = "กลุ่มสินค้า";
            ddlMaterialDept.ToolTip = "หมวดสินค้า";

            Label3.Text = "สินค้าที่สามารถทำรายการ สั่งซื้อเองได้";
       
            bntOk.Text = "เพิ่มรายการ";

            GvMaterial.EmptyDataText = "ไม่พบข้อมูลที่ทำการค้นหา";

            GvMaterial.Columns[1].HeaderText = "รหัส";
            GvMaterial.Columns[2].HeaderText = "รหัส สินค้า";
            GvMaterial.Columns[3].HeaderText = "กลุ่ม สินค้า";
            GvMaterial.Columns[4].HeaderText = "หมวด สินค้า";
            GvMaterial.Columns[5].HeaderText = "ชื่อรายการ สินค้า";
        }
        else
        {
            Label2.Text = "Main Page";
            ddlMaterialLevel.ToolTip = "Inventory";
            ddlMaterialGroup.ToolTip = "Product Group";
            ddlMaterialDept.ToolTip = "Product Dept";

            Label3.Text = "Product List";
            bntOk.Text = "Add";

            GvMaterial.EmptyDataText = "No data.";
            GvMaterial.Columns[1].HeaderText = "ID";
            GvMaterial.Columns[2].HeaderText = "Product Code";
            GvMaterial.Columns[3].HeaderText = "Product Group";
            GvMaterial.Columns[4].HeaderText = "Product Dept";
            GvMaterial.Columns[5].HeaderText = "Product Name";
        }
    }
    /// <summary>
    /// Binds the non-deleted inventory levels, then puts a placeholder with value "-1" at index 0.
    /// That value is what the change handlers test for "nothing chosen".
    /// </summary>
    private void IntMaterialLevel()
    {
        int lang = Convert.ToInt32(Session["LangID"]);

        string sqlmatlevel = "select * from materialLevel where deleted=0";
        DataTable dtData = objDB.List(sqlmatlevel, objConn);

        this.ddlMaterialLevel.DataValueField = "MaterialLevelID";
        this.ddlMaterialLevel.DataTextField = "MaterialLevelName";

        this.ddlMaterialLevel.DataSource = dtData;
        this.ddlMaterialLevel.DataBind();

        if (lang == 2)
        {
            ddlMaterialLevel.Items.Insert(0, "-- กรุณาเลือกประเภท หมวดคลัง --");
            ddlMaterialLevel.Items[0].Value = "-1";
        }
        else
        {
            ddlMaterialLevel.Items.Insert(0, "-- Select Inventory --");
            ddlMaterialLevel.Items[0].Value = "-1";
        }

        // The group and department lists stay hidden until a level is chosen.
        this.ddlMaterialGroup.Visible = false;
        this.ddlMaterialDept.Visible = false;
    }
    /// <summary>
    /// Lists the non-deleted groups of one level, ordered by level, group and group type. The t2
    /// condition in WHERE keeps only rows where a matching group exists. The dropdown gets the same
    /// "-1" placeholder as the level list, and the bound table is also returned.
    /// </summary>
    private DataTable IntMaterialGroup(int MaterialLevelID)
    {

        int lang = Convert.ToInt32(Session["LangID"]);

        string sqlmat ;
        sqlmat = "select t2.MaterialGroupID,t2.MaterialGroupName from materialLevel t1 \r\n";
        sqlmat += "left join materialgroup t2 " +
                  " on t1.MaterialLevelID = t2.MaterialLevelID and t2.Deleted = 0 " + 
                  " \r\n";
        sqlmat += "where t1.deleted = 0 \r\n";
        sqlmat += " and t2.MaterialLevelID = " + MaterialLevelID;
        sqlmat += " order by t2.MaterialLevelID,t2.MaterialGroupID,t2.MaterialGroupType \r\n";
        DataTable dtData = objDB.List(sqlmat, objConn);

        ddlMaterialGroup.DataValueField = "MaterialGroupID";
        ddlMaterialGroup.DataTextField = "MaterialGroupName";

        ddlMaterialGroup.DataSource = dtData;
        ddlMaterialGroup.DataBind();

        if (lang == 2)
        {
            ddlMaterialGroup.Items.Insert(0, "-- กรุณาเลือกประเภท กลุ่มสินค้า --");
            ddlMaterialGroup.Items[0].Value = "-1";
        }
        else
        {
            ddlMaterialGroup.Items.Insert(0, "-- Select Product Group --");
            ddlMaterialGroup.Items[0].Value = "-1";
        }
        
        return dtData;
    }
    /// <summary>
    /// Lists the non-deleted departments of one group through the level-group-department joins. It
    /// then adds the "-1" placeholder the same way.
    /// </summary>
    private void IntMaterialDept(int MaterialGroupID)
    {
        int lang = Convert.ToInt32(Session["LangID"]);

        string sqlmat;
        sqlmat = "select t3.MaterialDeptID,t3.MaterialDeptName from materialLevel t1 \r\n";
        sqlmat += "left join materialgroup t2 " +
                  " on t1.MaterialLevelID = t2.MaterialLevelID and t2.Deleted = 0" + 
                  " \r\n";
        sqlmat += "left join materialdept t3 " +
                  " on t2.MaterialGroupID = t3.MaterialGroupID and t3.Deleted = 0 " +
                  " \r\n";
        sqlmat += "where t1.deleted = 0 \r\n";
        sqlmat += "and t3.MaterialGroupID = " + MaterialGroupID ;
        sqlmat += " order by t3.MaterialGroupID,t3.MaterialDeptID";
        DataTable dtData = objDB.List(sqlmat, objConn);

        ddlMaterialDept.DataValueField = "MaterialDeptID";
        ddlMaterialDept.DataTextField = "MaterialDeptName";

        ddlMaterialDept.DataSource = dtData;
        ddlMaterialDept.DataBind();

        if (lang == 2)
        {
            ddlMaterialDept.Items.Insert(0, "-- กรุณาเลือกประเภท หมวดสินค้า --");
            ddlMaterialDept.Items[0].Value = "-1";
        }
        else
        {
            ddlMaterialDept.Items.Insert(0, "-- Select Product Dept --");
            ddlMaterialDept.Items[0].Value = "-1";
        }

    }
    /// <summary>
    /// Collects the text of cell 1 (the ID column) from every grid row whose ckID box is checked.
    /// An empty list makes bntOk_Click show the "select data" alert.
    /// </summary>
    private ArrayList checkedProduct()
    {
        ArrayList ProductIDArray = new ArrayList();
        foreach (GridViewRow gvrow in GvMaterial.Rows)
        {
            CheckBox chk = (CheckBox)gvrow.FindControl("ckID");

            if (chk.Checked)
            {
                ProductIDArray.Add(gvrow.Cells[1].Text);
            }
        }
        return ProductIDArray;
    }
    /// <summary>
    /// Joins the distinct document types already stored for this group into a comma list, for
    /// example rows 3 and 7 give "3,7". If the group has no rows yet, the fixed value "39" is used.
    /// </summary>
    public string getDocumentTypeBySettingGroupID()
    {
        string docs = "";
        DataTable dtDocType = objDB.List("select distinct DocumentTypeID from materialdocumenttypeselectsetting where settingGroupID = '" + MySqlHelper.EscapeString(KeyID) + "'", objConn);

        if (dtDocType.Rows.Count > 0)
        {
            for (int r = 0; r < dtDocType.Rows.Count; r++)
            {
                if (r != 0)
                {
                    docs += ",";
                }
                docs += dtDocType.Rows[r]["DocumentTypeID"].ToString();
            }
        }
        else
        {
            docs = "39";
        }
        return docs;
    }
    /// <summary>
    /// Writes the checked products into the group. It then picks the follow-up: stay on the detail
    /// page, or, for a new group (the New parameter), register all shops and go to the management
    /// page.
    /// </summary>
    protected void bntOk_Click(object sender, EventArgs e)
    {
        ArrayList ProductIDArray = checkedProduct();

        int lang = Convert.ToInt32(Session["LangID"]);

        string DocTypeID;

        
        // An explicit DocType parameter takes priority and may itself be a comma list. Otherwise
        // the group's existing document types are reused.
        if (Request.QueryString["DocType"] != null)
        {
            DocTypeID = Request.QueryString["DocType"];
        }
        else
        {
            DocTypeID = getDocumentTypeBySettingGroupID();
        }

        string sqlinsert = "";
        string[] DocumentTypeIDArray = DocTypeID.Split(',');

        if (ProductIDArray.Count > 0)
        {

            // Builds one insert for each product and document type pair, all in one batch. For
            // example, 2 checked products with DocType "1,5" give 4 statements in a single
            // sqlExecute call.
            for (int r = 0; r < ProductIDArray.Count; r++)
            {

                for (int i=0; i < DocumentTypeIDArray.Length; i++)
                {
                    sqlinsert += " insert into materialdocumenttypeselectsetting(settingGroupID,DocumentTypeID,MaterialID) values (" +
                              " '" + MySqlHelper.EscapeString(KeyID) + "'" +
                              ",'" + MySqlHelper.EscapeString(DocumentTypeIDArray[i]) + "'" +
                              ",'" + MySqlHelper.EscapeString(ProductIDArray[r].ToString()) + "'); \r\n";
                 }

            }

            objDB.sqlExecute(sqlinsert, objConn);


            // Any SQL left in the session is run after the new rows are inserted. Its failure is
            // caught so the inserts already done are not affected, and its alert is shown in place
            // of the success alert below.
            if (Session["sql"] != null)
            {
                try
                {
                    objDB.sqlExecute(Session["sql"].ToString(), objConn);
                }
                catch (Exception ex)
                {
                    if (lang == 2)
                    {
                        script = "alert('ไม่สามารถทำการบันทึกได้" + ex.Message.Replace("'", "") + "');";
                    }
                    else
                    {
                        script = "alert('Error " + ex.Message.Replace("'", "") + "');";
                    }
                }
            }

  
            // Success alerts are set only while script is still empty. An error alert from the
            // session SQL or InsertAllshop therefore replaces them, and the page does not
            // redirect.
            if (Request.QueryString["New"] == null)
            {

                if (script == "" && lang == 2)
                {
                    // KeyID is URL-encoded for the query string, then JavaScript-escaped so it can
                    // sit inside the quoted location.replace argument.
                    script = "alert('ทำการเพิ่มเรียบร้อย');location.replace('MaterialByShopDetail.aspx?KeyID=" + HttpUtility.JavaScriptStringEncode(HttpUtility.UrlEncode(KeyID)) + "');";
                }
                else if (script == "")
                {
                    script = "alert('Add Success.');location.replace('MaterialByShopDetail.aspx?KeyID=" + HttpUtility.JavaScriptStringEncode(HttpUtility.UrlEncode(KeyID)) + "');";
                }
            }
            else
            {
                InsertAllshop();

                if (script == "" && lang == 2)
                {
                    script = "alert('ทำการเพิ่มเรียบร้อย');location.replace('MaterialByShopManagement.aspx?');";
                }
                else if (script == "")
                {
                    script = "alert('Add Success.');location.replace('MaterialByShopManagement.aspx?');";
                }
            }





        }
        else
        {
            if (lang == 2)
            {
                script = "alert('กรุณาเลือกรายการที่ต้องการ  หรือ กดยกเลิก');";
            }
            else
            {
                script = "alert('Please select data or click cancel.');";
            }
        }

        // Emits whichever alert or redirect was chosen, under the same key the dropdown handlers
        // use.
        ScriptManager.RegisterStartupScript(this, GetType(), "script_ref_name", script, true);
    }
    /// <summary>
    /// Takes every ProductLevelID from GetAllShopData except "0" and inserts one shop row for each
    /// under the group from the query string. With no such shops, sqlExecute receives an empty
    /// string.
    /// </summary>
    public void InsertAllshop()
    {
        DataTable dtShopLevel = getDataInfo.GetAllShopData(objConn);

        ArrayList ProductLevelIDArray = new ArrayList();
        int lang = Convert.ToInt32(Session["LangID"]);

        foreach (DataRow row in dtShopLevel.Rows)
        {
            if (row["ProductLevelID"].ToString() != "0")
            {
                ProductLevelIDArray.Add(row["ProductLevelID"].ToString());
            }
        }

        string sqlinsert = "";
        for (int r = 0; r < ProductLevelIDArray.Count; r++)
        {
            sqlinsert += " insert into materialdocumenttypeselectsettingshop(SettingGroupID,ProductLevelID) values (" +
                      " '" + MySqlHelper.EscapeString(Request.QueryString["KeyID"]) + "'" +
                      ",'" + MySqlHelper.EscapeString(ProductLevelIDArray[r].ToString()) + "'); \r\n";
        }
      
        try
        {
            objDB.sqlExecute(sqlinsert, objConn);
        }
        catch (Exception ex)
        {
            // The alert follows any earlier one of the session SQL, and bntOk_Click shows them in
            // place of the success alert.
            if (lang == 2)
            {
                script += "alert('ไม่สามารถทำการบันทึกได้ เนื่องจาก" + ex.Message.Replace("'", "") + "');";
            }
            else
            {
                script += "alert('Error " + ex.Message.Replace("'", "") + "');";
            }
        }
    }


    #region BindGrid
    /// <summary>
    /// Chains levels to groups to departments to materials with left joins, each joined table
    /// keeping only non-deleted rows. A filter is skipped when its value is empty. The level filter
    /// is also skipped for "0", with or without quotes, so "'0'" counts as no filter.
    /// </summary>
    private DataTable getSQLProducts(string strMaterialLevel, string strMaterial,string strMaterialDept)
    {
        string sql = 
                    " select t1.MaterialLevelID,t4.*,MaterialGroupName,MaterialDeptName \r\n" +
                    "from materialLevel t1 \r\n" +
                    "left join materialgroup t2 on t1.MaterialLevelID = t2.MaterialLevelID " +
                    "       and t2.Deleted = 0 \r\n" +
                    "left join materialdept t3 on t2.MaterialGroupID = t3.MaterialGroupID " +
                    "       and t3.Deleted = 0 \r\n" +
                    "left join materials t4 on t3.MaterialDeptID = t4.materialDeptID " +
                    "       and t4.Deleted = 0 \r\n" +
                    "where  t1.Deleted = 0 \r\n";


        if (strMaterialLevel.Replace("'", "") != "0" && strMaterialLevel != "")
        {
            sql += "and t1.MaterialLevelID = " + strMaterialLevel + " \r\n";
        }

        if (strMaterial != "")
        {
            sql += "and t2.MaterialGroupID = " + strMaterial + " \r\n";
        }

        if (strMaterialDept != "")
        {
            sql += "and t3.materialDeptID = " + strMaterialDept + " \r\n";
        }


        DataTable dtData = objDB.List(sql, objConn);
        // Drops products already assigned to this group before the table is cached in
        // Session["dtLast"] and returned.
        dtData = FilterProduct(dtData);

        Session["dtLast"] = dtData;
        return dtData;

    }
    /// <summary>
    /// Reads every MaterialID already stored under the KeyID group and calls Delete on product rows
    /// whose MaterialID matches. The grid then offers only products not yet added.
    /// </summary>
    public DataTable FilterProduct(DataTable dtProduct)
    {

        DataTable dtProductTemp = objDB.List("select * from " +
                                              " materialdocumenttypeselectsetting "+
                                              " where SettingGroupID = '" + MySqlHelper.EscapeString(Request.QueryString["KeyID"]) + "'", objConn);

        ArrayList MaterialIDArray = new ArrayList();

        foreach (DataRow row in dtProductTemp.Rows)
        {
            MaterialIDArray.Add(row["MaterialID"].ToString());
        }

        for (int i = 0; i < dtProduct.Rows.Count ; i++)
        {
            if (MaterialIDArray.Contains(dtProduct.Rows[i]["MaterialID"].ToString()))
            {
                dtProduct.Rows[i].Delete();    
            }
            
        }

        return dtProduct;

    }
    /// <summary>
    /// Builds a SQL IN-style list from the checked items, quoting each value. For example, checked
    /// values 4 and 9 give "'4','9'", and no checked items give "".
    /// </summary>
    private string ckCriteria(CheckBoxList objCK)
    {
        string cri = "";

        foreach (ListItem myItem in objCK.Items)
        {
            if (myItem.Selected == true)
            {
                if (cri == "")
                {
                    cri = "'" + myItem.Value + "'";
                }
                else
                {
                    cri = cri + ",'" + myItem.Value + "'";
                }
            }
        }
        return cri;
    }
    #endregion


    #region GridView
    /// <summary>
    /// Adds a hover highlight to data rows only. The row's previous background is kept in the
    /// client variable currentcolor and restored on mouseout.
    /// </summary>
    protected void GvMaterial_RowDataBound(object sender, GridViewRowEventArgs e)
    {

        if (e.Row.RowType == DataControlRowType.DataRow)
        {
            e.Row.Attributes.Add("onmouseover", "currentcolor=this.style.backgroundColor;this.style.backgroundColor='#CCCCCC'");
            e.Row.Attributes.Add("onmouseout", "this.style.backgroundColor=currentcolor");
        }



    }
    #endregion
    /// <summary>
    /// Checks or clears (next handler) every checkbox on the grid rows, marking which products
    /// bntOk_Click will add.
    /// </summary>
    protected void LinkButtonSelect_Click(object sender, EventArgs e)
    {
        foreach (GridViewRow gvrow in GvMaterial.Rows)
        {
            CheckBox chk = (CheckBox)gvrow.FindControl("ckID");

            chk.Checked = true;
        }
    }
    protected void LinkButtonClear_Click(object sender, EventArgs e)
    {
        foreach (GridViewRow gvrow in GvMaterial.Rows)
        {
            CheckBox chk = (CheckBox)gvrow.FindControl("ckID");

            chk.Checked = false;
        }
    }
    /// <summary>
    /// Choosing the placeholder hides the lower lists and alerts. Choosing a real level rebinds the
    /// group list and shows it, and keeps the department list hidden until a group is chosen.
    /// </summary>
    protected void ddlMaterialLevel_SelectedIndexChanged(object sender, EventArgs e)
    {
        int lang = Convert.ToInt32(Session["LangID"]);

        if (ddlMaterialLevel.SelectedItem.Value == "-1")
        {
            ddlMaterialLevel.Visible = true;
            ddlMaterialGroup.Visible = false;
            ddlMaterialDept.Visible = false;

            if (lang == 2)
            {
                script = "alert('กรุณาเลือก ประเภทหมวดคลัง');ShowTypeHiden();";
            }
            else
            {
                script = "alert('Please select inventory.');ShowTypeHiden();";
            }

        }
        else
        {
            // The placeholder was already ruled out, so the value is a database ID and the
            // conversion to int holds.
            IntMaterialGroup(Convert.ToInt32(ddlMaterialLevel.SelectedItem.Value));
            ddlMaterialLevel.Visible = true;
            ddlMaterialGroup.Visible = true;
            ddlMaterialDept.Visible = false;
        }
        ScriptManager.RegisterStartupScript(this, GetType(), "script_ref_name", script, true);
    }
    /// <summary>
    /// Same pattern one level down: a real group rebinds and shows the department list, and the
    /// placeholder alerts without showing it.
    /// </summary>
    protected void ddlMaterialGroup_SelectedIndexChanged(object sender, EventArgs e)
    {
        int lang = Convert.ToInt32(Session["LangID"]);

        if (ddlMaterialGroup.SelectedItem.Value == "-1")
        {
            ddlMaterialLevel.Visible = true;
            ddlMaterialGroup.Visible = true;
            ddlMaterialDept.Visible = false;

            if (lang == 2)
            {
                script = "alert('กรุณาเลือก ประเภทกลุ่มสินค้า');ShowTypeHiden();";
            }
            else
            {
                script = "alert('Please select product group.');ShowTypeHiden();";
            }

        }
        else
        {
            IntMaterialDept(Convert.ToInt32(ddlMaterialGroup.SelectedItem.Value));
            ddlMaterialLevel.Visible = true;
            ddlMaterialGroup.Visible = true;
            ddlMaterialDept.Visible = true;
        }
        ScriptManager.RegisterStartupScript(this, GetType(), "script_ref_name", script, true);
    }
    /// <summary>
    /// Checks the three selections in cascade order and alerts on the first one still at "-1". Only
    /// when all three are real IDs does it query, bind the grid, and call the page's ShowTypeshow
    /// instead of ShowTypeHiden.
    /// </summary>
    protected void ddlMaterialDept_SelectedIndexChanged(object sender, EventArgs e)
    {
        int lang = Convert.ToInt32(Session["LangID"]);

        if (ddlMaterialLevel.SelectedItem.Value == "-1")
        {
            if (lang == 2)
            {
                script = "alert('กรุณาเลือก ประเภทหมวดคลัง');ShowTypeHiden();";
            }
            else
            {
                script = "alert('Please select inventory.');ShowTypeHiden();";
            }
        }
        else if (ddlMaterialGroup.SelectedItem.Value == "-1")
        {
            if (lang == 2)
            {
                script = "alert('กรุณาเลือก ประเภทกลุ่มสินค้า');ShowTypeHiden();";
            }
            else
            {
                script = "alert('Please select product group.');ShowTypeHiden();";
            }
        }
        else if (ddlMaterialDept.SelectedItem.Value == "-1")
        {
            if (lang == 2)
            {
                script = "alert('กรุณาเลือก ประเภทหมวดสินค้า');ShowTypeHiden();";
            }
            else
            {
                script = "alert('Please select product dept.');ShowTypeHiden();";
            }
        }
        else
        {
            DataTable dtProduct = getSQLProducts(ddlMaterialLevel.SelectedItem.Value, ddlMaterialGroup.SelectedItem.Value,
                                   ddlMaterialDept.SelectedItem.Value);

            GvMaterial.DataSource = dtProduct;
            GvMaterial.DataBind();

            script = "ShowTypeshow();";

        }


        ScriptManager.RegisterStartupScript(this, GetType(), "script_ref_name", script, true);
    }
    /// <summary>
    /// Closes the connection from Page_Load after the page, its handlers and rendering have
    /// finished.
    /// </summary>
    protected override void OnUnload(EventArgs e)
    {
        base.OnUnload(e);
        objConn.Close();
    }
}
