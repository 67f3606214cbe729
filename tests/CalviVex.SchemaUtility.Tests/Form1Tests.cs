using System.IO;
using System.Linq;
using System.Windows.Forms;
using Xunit;

namespace CalviVex.SchemaUtility.Tests
{
    public class Form1Tests
    {
        private static (Form1 form, Ui ui) Build(string path)
        {
            var form = new Form1();
            form.Show();
            Ui.Get<TextBox>(form, "filePathTextBox").Text = path;
            Ui.Get<TextBox>(form, "secondaryTextBox").Text = "Admin";
            var ui = new Ui(f => false);
            Ui.Get<Button>(form, "browseButton").PerformClick();
            return (form, ui);
        }

        [Fact]
        public void BuildWritesEveryGroupIntoTheDatabaseOnce()
        {
            string path = Ui.NewDatabase();
            var (form, ui) = Build(path);
            using (form)
            using (ui)
            {
                Assert.Equal(new[] { "Complete" }, ui.Messages);
                Assert.Equal("Complete", form.lbl_status.Text);
            }
            string[] first = File.ReadAllLines(path);
            Assert.Contains("table\tQBSALESDATA\tQBSALESDATA\tContact", first);
            Assert.Contains("table\tQBSALESITEMS\tQBSALESITEMS\tContact", first);
            Assert.Contains("field\tQBSALESITEMS\tQB_TxnLineId\tTxnLineId\tCharacter\tlength=25", first);
            Assert.Contains("field\tQBSALESDATA\tQB_SALESTAX\tSales Tax\tCurrency\tprecision=16,2", first);
            Assert.Contains("field\tContact\tOciCustom15\tOciCustom15\tCharacter\tlength=255", first);
            Assert.Contains("field\tCompany\tUcolHead8\tUcolHead8\tCurrency\tprecision=13,2", first);
            Assert.Contains("field\tContact\tCustomField3\tCustomField3\tCurrency\tprecision=13,2", first);
            Assert.Contains("field\tCompany\tQuoteCategory_10\tQuoteCategory_10\tCurrency\tprecision=13,2", first);
            Assert.Contains("field\tOpportunity\tact_text_02_spc\tact_text_02_spc\tCharacter", first);
            Assert.Contains("field\tOpportunityProduct\tproduct_model\tproduct_ean\tCharacter", first);
            Assert.Contains("field\tContact\tst_ctext1_18_datetime\tst_ctext1_18_datetime\tDate", first);
            Assert.Contains("field\tOpportunity\tMaster Opportunity\tMaster Opportunity\tCharacter\tlength=100", first);
            Assert.Contains("field\tOpportunityProduct\tTax Code\tTax Code\tBoolean", first);

            Build(path).form.Dispose();
            Assert.Equal(first, File.ReadAllLines(path));
        }
    }
}
