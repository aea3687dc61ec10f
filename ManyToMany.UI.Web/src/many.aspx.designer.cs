namespace ManyToMany.UI.Web
{
    public partial class many
    {
        protected global::System.Web.UI.HtmlControls.HtmlForm form1;

        protected global::System.Web.UI.WebControls.Label LBQtyProduct;

        protected global::System.Web.UI.WebControls.Label LBQtySupplier;

        protected global::System.Web.UI.WebControls.DropDownList DDSupplier;

        protected global::System.Web.UI.WebControls.DropDownList DDProduct;

        protected global::System.Web.UI.WebControls.Button BTAddRelation;

        protected global::System.Web.UI.WebControls.Button BTRemove;

        protected global::System.Web.UI.WebControls.Label LBTitleTable;

        protected global::System.Web.UI.WebControls.Repeater RPData;

        protected global::System.Web.UI.WebControls.TextBox TBSupplier;

        protected global::System.Web.UI.WebControls.TextBox TBProduct;

        protected global::System.Web.UI.WebControls.Button BTAdd;
    }
}
