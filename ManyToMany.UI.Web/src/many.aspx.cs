/*
 * Lists suppliers and products in two drop-downs with their counts, and lets the user link or
 * unlink the selected pair, or create a new product and supplier from two text boxes through
 * DMLProductSupplier. Each change rebinds both lists so the choices and counts match the stored
 * data. Choosing an entry in either list fills the repeater with the items linked to it. Each
 * repeater row is drawn from a DTOGenericObject.
 */
using ManyToMany.Model;
using System;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using ManyToMany.Model.DML;

namespace ManyToMany.UI.Web
{
    public partial class many : System.Web.UI.Page
    {
        protected void Page_Load(object sender, EventArgs e)
        {

            // Binding only on the first request keeps the user's selections on postback, because
            // the lists come back from view state and are not rebuilt.
            if (!IsPostBack)
            {
                BindSupplier(sender, e);
                BindProduct(sender, e);
            }

        }

        protected void BindSupplier(object sender, EventArgs e)
        {
            var res = new DMLSupplier().GetAll();
            DDSupplier.DataSource = res;
            DDSupplier.DataTextField = "SupplierName";
            DDSupplier.DataValueField = "SupplierID";
            DDSupplier.DataBind();
            // The placeholder is inserted after DataBind, because binding replaces the item list
            // and would drop an earlier insert. Its value "0" converts to an ID of 0.
            DDSupplier.Items.Insert(0, new ListItem("Supplier", "0"));
            // The count comes from the data, not the list, so it excludes the placeholder. For
            // example, 3 suppliers give 4 items and the label shows "3".
            LBQtySupplier.Text = res.Count.ToString();
        }

        protected void BindProduct(object sender, EventArgs e)
        {
            var res = new DMLProduct().GetAll();
            DDProduct.DataSource = res;
            DDProduct.DataTextField = "ProductName";
            DDProduct.DataValueField = "ProductID";
            DDProduct.DataBind();
            DDProduct.Items.Insert(0, new ListItem("Product", "0"));
            LBQtyProduct.Text = res.Count.ToString();
        }

        protected void AddRelationshipWithData(object sender, EventArgs e)
        {
            // If a placeholder is still selected, its "0" is passed on as an ID of 0, unchanged.
            long idProduct = Convert.ToInt64(DDProduct.SelectedItem.Value);
            long idSupplier = Convert.ToInt64(DDSupplier.SelectedItem.Value);
            DMLProductSupplier productSupplier = new DMLProductSupplier();
            productSupplier.InsertWithData(idProduct, idSupplier);
            BindSupplier(sender, e);
            BindProduct(sender, e);
        }

        protected void AddRelationshipWithoutData(object sender, EventArgs e)
        {

            // Both objects are built from the typed names alone and carry no IDs.
            Product product = new Product { ProductName = TBProduct.Text };
            Supplier supplier = new Supplier { SupplierName = TBSupplier.Text };

            DMLProductSupplier productSupplier = new DMLProductSupplier();
            productSupplier.InsertWithoutData(product, supplier);

            BindSupplier(sender, e);
            BindProduct(sender, e);
        }

        protected void DeleteRelationship(object sender, EventArgs e)
        {
            long idProduct = Convert.ToInt64(DDProduct.SelectedItem.Value);
            long idSupplier = Convert.ToInt64(DDSupplier.SelectedItem.Value);

            DMLProductSupplier productSupplier = new DMLProductSupplier();
            productSupplier.DeleteRelationship(idProduct, idSupplier);
            BindSupplier(sender, e);
            BindProduct(sender, e);
        }

        protected void BindProductBySupplier(object sender, EventArgs e)
        {
            LBTitleTable.Text = "Product By Supplier";
            DMLProductSupplier productSupplier = new DMLProductSupplier();
            // The handler takes the list from sender, so it must be wired to a DropDownList's
            // event or this cast throws.
            long idSupplier = Convert.ToInt64(((DropDownList)sender).SelectedItem.Value);
            var res = productSupplier.GetProductBySupplier(idSupplier);
            RPData.DataSource = res;
            RPData.DataBind();
        }

        protected void BindSupplierByProduct(object sender, EventArgs e)
        {
            LBTitleTable.Text = "Supplier By Product";
            DMLProductSupplier productSupplier = new DMLProductSupplier();
            long idProduct = Convert.ToInt64(((DropDownList)sender).SelectedItem.Value);
            var res = productSupplier.GetSupplierByProduct(idProduct);
            RPData.DataSource = res;
            RPData.DataBind();
        }

        protected void RPData_ItemDataBound(object sender, RepeaterItemEventArgs e)
        {
            // Header, footer and separator rows have no data item, so only data rows are filled.
            if (e.Item.ItemType == ListItemType.Item || e.Item.ItemType == ListItemType.AlternatingItem)
            {
                Label LBRPId = (Label)e.Item.FindControl("LBRPId");
                Label LBRPName = (Label)e.Item.FindControl("LBRPName");
                DTOGenericObject DTO = (DTOGenericObject)e.Item.DataItem;
                LBRPId.Text = DTO.ID.ToString();
                // Names may come from the text boxes, so they are HTML-encoded before display.
                LBRPName.Text = HttpUtility.HtmlEncode(DTO.Name);
            }
        }
    }
}
