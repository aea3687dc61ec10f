/*
 * Integration tests that drive many.aspx through SitePage and check the ids, counts and repeater
 * rows in the returned HTML. Each web test starts with a GET, adds its own product and supplier by
 * postback, then posts the drop-down values to pick which list the repeater shows. The last test
 * calls DMLProductSupplier directly against the web project's App_Data database.
 */
using System;
using System.IO;
using System.Linq;
using System.Text.RegularExpressions;
using ManyToMany.Model;
using ManyToMany.Model.DML;
using Xunit;

namespace ManyToMany.Tests
{
    public class ManyToManyTests
    {
        /// <summary>
        /// The Guid suffix keeps names unique, so tests sharing one database find only their own
        /// rows; xUnit builds a new instance per test, so each test gets fresh names.
        /// </summary>
        private readonly string product = "P" + Guid.NewGuid(), supplier = "S" + Guid.NewGuid();

        [Fact]
        public void PageListsProductsAndSuppliersWithTheirCounts()
        {
            SitePage.Get().Add(product, supplier);
            var page = SitePage.Get();

            Assert.NotEqual("", page.Id(product));
            Assert.NotEqual("", page.Id(supplier));
            // The count label is expected to equal the option count minus one extra option, so
            // three options must give "2".
            Assert.Equal(Options(page, "DDProduct"), page.Label("LBQtyProduct"));
            Assert.Equal(Options(page, "DDSupplier"), page.Label("LBQtySupplier"));
        }

        private static string Options(SitePage page, string list)
        {
            // Singleline lets .*? cross line breaks, and being lazy it stops at the first
            // </select>, so only this list's options are counted.
            var select = Regex.Match(page.Html, "name=\"" + list + "\".*?</select>", RegexOptions.Singleline).Value;
            return (Regex.Matches(select, "<option").Count - 1).ToString();
        }

        [Fact]
        public void AddStoresTheNewProductAndSupplierLinked()
        {
            var page = SitePage.Get().Add(product, supplier);

            Assert.Equal(new[] { page.Id(supplier) + " " + supplier },
                page.Post(page.Id(product), "0", "__EVENTTARGET", "DDProduct").Rows());
        }

        [Fact]
        public void LinkJoinsTheChosenProductAndSupplier()
        {
            string other = "S" + Guid.NewGuid();
            var page = SitePage.Get().Add(product, supplier).Add("P" + Guid.NewGuid(), other);

            // The existing link to the first supplier stays, so two rows are expected; they are
            // sorted because their order is not fixed.
            page.Post(page.Id(product), page.Id(other), "BTAddRelation", "Link");
            var rows = SitePage.Get().Post(page.Id(product), "0", "__EVENTTARGET", "DDProduct").Rows();
            Assert.Equal(new[] { page.Id(supplier) + " " + supplier, page.Id(other) + " " + other }, rows.OrderBy(r => r));
        }

        [Fact]
        public void UnlinkRemovesTheLinkOfTheChosenPair()
        {
            var page = SitePage.Get().Add(product, supplier);

            // Unlink is posted first with product "0", then with the real pair; only the final
            // state is asserted.
            page.Post("0", page.Id(supplier), "BTRemove", "Unlink");
            page.Post(page.Id(product), page.Id(supplier), "BTRemove", "Unlink");
            Assert.Empty(SitePage.Get().Post(page.Id(product), "0", "__EVENTTARGET", "DDProduct").Rows());
        }

        [Fact]
        public void ChoosingASupplierListsItsProductsWithNamesEncoded()
        {
            // The "&" checks that Id matches the HTML-encoded option text and that rows render the
            // name as "&amp;".
            var page = SitePage.Get().Add(product + "&", supplier);

            var chosen = page.Post("0", page.Id(supplier), "__EVENTTARGET", "DDSupplier");
            Assert.Equal("Product By Supplier", chosen.Label("LBTitleTable"));
            Assert.Equal(new[] { page.Id(product + "&") + " " + product + "&amp;" }, chosen.Rows());
        }

        [Fact]
        public void ChoosingAProductListsItsSuppliersAndThePlaceholderNone()
        {
            var page = SitePage.Get().Add(product, supplier);

            var chosen = page.Post(page.Id(product), "0", "__EVENTTARGET", "DDProduct");
            Assert.Equal("Supplier By Product", chosen.Label("LBTitleTable"));
            Assert.Equal(new[] { page.Id(supplier) + " " + supplier }, chosen.Rows());
            // Posting "0" for the product drop-down must leave the repeater empty.
            Assert.Empty(chosen.Post("0", "0", "__EVENTTARGET", "DDProduct").Rows());
        }

        [Fact]
        public void UpdateRelationshipMovesALink()
        {
            // DataDirectory points the data layer at the web project's App_Data, four levels up
            // from the test output folder.
            AppDomain.CurrentDomain.SetData("DataDirectory",
                Path.GetFullPath(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "../../../../ManyToMany.UI.Web/src/App_Data")));
            var moved = new Product { ProductName = product };
            var shared = new Supplier { SupplierName = supplier };
            var other = new Product { ProductName = "P" + Guid.NewGuid() };
            new DMLProductSupplier().InsertWithoutData(moved, shared);
            new DMLProductSupplier().InsertWithoutData(other, new Supplier { SupplierName = "S" + Guid.NewGuid() });

            // Moving the (moved, shared) link to (other, shared) leaves moved with no suppliers
            // and shared with only other.
            new DMLProductSupplier().UpdateRelationship(moved.ProductID, shared.SupplierID, other.ProductID, shared.SupplierID);
            Assert.Empty(new DMLProductSupplier().GetSupplierByProduct(moved.ProductID));
            Assert.Equal(new[] { other.ProductID }, new DMLProductSupplier().GetProductBySupplier(shared.SupplierID).Select(p => p.ID));
        }
    }
}
