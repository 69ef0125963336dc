/*
 * These tests check clsETAXPAY against a parameter file of Key=value lines whose path goes in
 * args[2]. The complete set must be accepted. The same set without its PAN line must make the
 * constructor throw a plain Exception whose message names the missing item.
 */
using System;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using GalneRix;
using Xunit;

// Both jobs read the shared clsConstant.args, so the tests run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace GalneRix.Tests
{
    public class EtaxPayTests
    {
        /// <summary>
        /// The eighteen lines include TAN= with an empty value, so a blank TAN on its own is enough
        /// for the file to pass.
        /// </summary>
        static readonly string[] CompleteFile =
        {
            "Form=0280", "TaxCode=0021", "PAN=ABCDE1234F", "TAN=", "Name=Test Person",
            "Add1=Line 1", "Add2=Line 2", "Add3=Line 3", "Add4=Line 4", "Add5=Line 5", "Pin=400001",
            "Email=a@b.example", "Mobile=+91 98765-43210", "PaymentCode=100", "AssessmentYear=2026-27",
            "FinancialYear=2025-26", "State=MAHARASHTRA", "Nature=94C"
        };

        [Fact]
        public void CompleteFileIsAcceptedAndMissingKeyIsRefusedByName()
        {
            string path = Path.GetTempFileName();
            clsConstant.args = new[] { "GalneRix.exe", "ETAXPAY", path };
            File.WriteAllLines(path, CompleteFile);
            // There is no assertion here: the test gets past this line only if the constructor
            // does not throw.
            new clsETAXPAY(new WebBrowser());

            // The same path is rewritten, so clsConstant.args still points to it.
            File.WriteAllLines(path, CompleteFile.Where(line => !line.StartsWith("PAN=")));
            Exception ex = Assert.Throws<Exception>(() => new clsETAXPAY(new WebBrowser()));
            Assert.Equal("Pan No not provided", ex.Message);
            File.Delete(path);
        }
    }
}
