/*
 * Fills an online tax-payment form inside a WinForms WebBrowser using values from a key=value
 * parameter file. The constructor calls validateParam, which calls ReadFile, which passes each
 * line to SetParamValue to set the private fields. The constructor then hooks DocumentCompleted
 * and navigates. The handler uses _PageComplete as a two-step state: on the first completed page
 * it runs the page script sendRequest with the form name, and on later pages it writes the stored
 * values into named inputs, select lists and radio buttons. clsConstant.args must be filled before
 * construction, because the file path comes from it.
 */
using System;
using System.Linq;
using System.Windows.Forms;
using System.IO;

namespace GalneRix
{
    public class clsETAXPAY
    {
        public WebBrowser _WebBrowser;
        /// <summary>
        /// Step counter: 0 until the first completed page has triggered sendRequest, then 1. The
        /// second branch never advances it, so every later completed page is filled again.
        /// </summary>
        int _PageComplete;
        string FormName = null;
        string TaxApplicable = null;
        string PanNo = null;
        /// <summary>
        /// Fields that start as "" rather than null (this one, Email, Mobile and NatureOfPayment)
        /// pass validateParam's null checks even when their keys are absent from the file.
        /// </summary>
        string TanNo = "";
        string Names = null;
        string Add1 = null;
        string Add2 = null;
        string Add3 = null;
        string Add4 = null;
        string Add5 = null;
        string PinCode = null;
        string Email = "";
        string Mobile = "";
        string TypeOfPayment = null;
        string AssessmentYear = null;
        string FinancialYear = null;
        string State = null;
        string NatureOfPayment = "";

        /// <summary>
        /// Stores one value by exact, case-sensitive key. The value is trimmed but the key is not,
        /// so "PAN =X" matches no case and is dropped silently, like any unknown key.
        /// </summary>
        void SetParamValue(string ParamName, string ParamValue)
        {
            try
            {
                ParamValue = ParamValue.Trim();
                // A repeated key overwrites the earlier value, so the last line in the file wins.
                switch (ParamName)
                {
                    case "Form":
                        FormName = ParamValue;
                        break;
                    case "TaxCode":
                        TaxApplicable = ParamValue;
                        break;
                    case "PAN":
                        PanNo = ParamValue;
                        break;
                    case "TAN":
                        TanNo = ParamValue;
                        break;
                    case "Name":
                        Names = ParamValue;
                        break;
                    case "Add1":
                        Add1 = ParamValue;
                        break;
                    case "Add2":
                        Add2 = ParamValue;
                        break;
                    case "Add3":
                        Add3 = ParamValue;
                        break;
                    case "Add4":
                        Add4 = ParamValue;
                        break;
                    case "Add5":
                        Add5 = ParamValue;
                        break;
                    case "Pin":
                        PinCode = ParamValue;
                        break;
                    case "Email":
                        Email = ParamValue;
                        break;
                    case "Mobile":
                        // Keeps only the ASCII digits, clearing first so a repeated Mobile key
                        // replaces rather than appends: "+91 98-76" becomes "919876".
                        Mobile = "";
                        char[] chararray = ParamValue.ToCharArray();
                        for (int i = 0; i < chararray.Length;i++ )
                        {
                            char intchar = chararray[i];
                            if (intchar.ToString() == "0" || intchar.ToString() == "1" || intchar.ToString() == "2" || intchar.ToString() == "3" || intchar.ToString() == "4" || intchar.ToString() == "5" || intchar.ToString() == "6" || intchar.ToString() == "7" || intchar.ToString() == "8" || intchar.ToString() == "9")
                                Mobile += intchar.ToString();
                        }
                        break;
                    case "PaymentCode":
                        TypeOfPayment = ParamValue;
                        break;
                    case "AssessmentYear":
                        AssessmentYear = ParamValue;
                        break;
                    case "FinancialYear":
                        FinancialYear = ParamValue;
                        break;
                    case "State":
                        State = ParamValue;
                        break;
                    case "Nature":
                        NatureOfPayment = ParamValue;
                        break;
                    default:
                        break;
                }
            }
            catch
            {
                throw;
            }
        }
        /// <summary>
        /// Reads the file named by clsConstant.args[2] line by line until Peek reports the end of
        /// the stream. Each line is split on '=' and only the first two pieces are used, so
        /// "Name=A=B" sets Name to "A"; lines without '=' are skipped.
        /// </summary>
        void ReadFile()
        {
            try
            {
                using (StreamReader sr = new StreamReader(clsConstant.args[2]))
                {
                    string line = "";
                    while (sr.Peek() > 0)
                    {
                        line = sr.ReadLine();
                        string[] words = line.Split('=');
                        if (words.Length > 1)
                        {
                            SetParamValue(words[0], words[1]);
                        }
                    }
                }
            }
            catch
            {
                throw;
            }
        }

        /// <summary>
        /// Loads the file, then throws on the first required field still null, in the order
        /// checked, so only one missing key is reported per run. A key present with an empty value
        /// counts as provided.
        /// </summary>
        void validateParam()
        {
            ReadFile();
            if (FormName == null)
                throw new Exception("FormName not provided");
            if (TaxApplicable == null)
                throw new Exception("Tax Applicable not provided");
            if (PanNo == null)
                throw new Exception("Pan No not provided");
            if (TanNo == null)
                throw new Exception("Tan No not provided");
            if (Names == null)
                throw new Exception("Name not provided");
            if (Add1 == null)
                throw new Exception("Add1 not provided");
            if (Add2 == null)
                throw new Exception("Add2 not provided");
            if (Add3 == null)
                throw new Exception("Add3 not provided");
            if (Add4 == null)
                throw new Exception("Add4 not provided");
            if (Add5 == null)
                throw new Exception("Add5 not provided");
            if (PinCode == null)
                throw new Exception("PinCode not provided");
            if (TypeOfPayment == null)
                throw new Exception("Type of Payment not provided");
            if (AssessmentYear == null)
                throw new Exception("Assessment Year not provided");
            if (FinancialYear == null)
                throw new Exception("Financial Year not provided");
            if (State == null)
                throw new Exception("State not provided");
            if (NatureOfPayment == null)
                throw new Exception("Nature of Payment not provided");
        }

        /// <summary>
        /// The handler is attached before validateParam so the catch can detach it if the file
        /// fails to load or validate; the exception then goes back to the caller. _PageComplete is
        /// reset before Navigate because the first DocumentCompleted event starts the sequence.
        /// </summary>
        public clsETAXPAY(WebBrowser m_WebBrowser)
        {
            try
            {
                _WebBrowser = m_WebBrowser;
                _WebBrowser.DocumentCompleted += new WebBrowserDocumentCompletedEventHandler(WebBrowser_DocumentCompleted);
                validateParam();
                _PageComplete = 0;
                _WebBrowser.Refresh(WebBrowserRefreshOption.Completely);
                _WebBrowser.Navigate("https://onlineservices.tin.nsdl.com/etaxnew/tdsnontds.jsp");
            }
            catch (Exception ex)
            {
                _WebBrowser.DocumentCompleted -= new WebBrowserDocumentCompletedEventHandler(WebBrowser_DocumentCompleted);
                throw ex;
            }
        }
        /// <summary>
        /// Both branches also require ReadyState Complete, so events raised while the control is
        /// still loading are ignored.
        /// </summary>
        void WebBrowser_DocumentCompleted(object sender, WebBrowserDocumentCompletedEventArgs e)
        {
            try
            {
                if (_PageComplete == 0 && _WebBrowser.ReadyState == WebBrowserReadyState.Complete)
                {
                    // Step 0 passes the form name to the page's script function sendRequest and
                    // moves to step 1. The next completed document is then treated as the form to
                    // fill.
                    _WebBrowser.Document.InvokeScript("sendRequest", new string[] { FormName });
                    _PageComplete++;
                }
                else if (_PageComplete == 1 && _WebBrowser.ReadyState == WebBrowserReadyState.Complete)
                {
                    // First pass over every element: the TAN and PAN fields are set by name, and
                    // four select lists are set by matching option text.
                    foreach (HtmlElement element in _WebBrowser.Document.All)
                    {
                        string name = element.GetAttribute("name");
                        if (name == "TAN")
                        {
                            element.SetAttribute("Value", TanNo);
                        }
                        if (name == "PAN")
                        {
                            element.SetAttribute("Value", PanNo);
                        }
                        // The tag check stops an INPUT element with the same name from being cast
                        // to a select element. The option whose text equals AssessmentYear exactly
                        // is selected by its position among the children; with no match, the
                        // page's selection is left as it was.
                        if (name == "AssessYear" && element.TagName != "INPUT")
                        {
                            mshtml.HTMLSelectElementClass selectElement = (mshtml.HTMLSelectElementClass)element.DomElement;
                            HtmlElementCollection options = element.Children;
                            int ind = 0;
                            foreach (HtmlElement option in options)
                            {
                                if (option.GetAttribute("InnerText") == AssessmentYear)
                                {
                                    selectElement.selectedIndex = ind;
                                    break;
                                }
                                ind++;
                            }
                        }
                        // Same exact-text match as the assessment year, using FinancialYear.
                        if (name == "FinancialYear" && element.TagName != "INPUT")
                        {
                            mshtml.HTMLSelectElementClass selectElement = (mshtml.HTMLSelectElementClass)element.DomElement;
                            HtmlElementCollection options = element.Children;
                            int ind = 0;
                            foreach (HtmlElement option in options)
                            {
                                if (option.GetAttribute("InnerText") == FinancialYear)
                                {
                                    selectElement.selectedIndex = ind;
                                    break;
                                }
                                ind++;
                            }
                        }
                        if (name == "Add_State" && element.TagName != "INPUT")
                        {
                            mshtml.HTMLSelectElementClass selectElement = (mshtml.HTMLSelectElementClass)element.DomElement;
                            HtmlElementCollection options = element.Children;
                            int ind = 0;
                            foreach (HtmlElement option in options)
                            {
                                // Option text is upper-cased before comparing but State is not, so
                                // State must be given in upper case to match.
                                if (option.GetAttribute("InnerText").ToUpper() == State) 
                                {
                                    selectElement.selectedIndex = ind;
                                    break;
                                }
                                ind++;
                            }
                        }
                        // NatureOfPayment has to be three upper-case characters; a longer or
                        // lower-case value never matches.
                        if (name == "NaturePayment" && element.TagName != "INPUT")
                        {
                            mshtml.HTMLSelectElementClass selectElement = (mshtml.HTMLSelectElementClass)element.DomElement;
                            HtmlElementCollection options = element.Children;
                            int ind = 0;
                            foreach (HtmlElement option in options)
                            {
                                // Compares only the first three characters, upper-cased, so "ABC"
                                // picks an option reading "abcd…". An option shorter than three
                                // characters is padded with spaces first.
                                if (option.GetAttribute("InnerText").PadRight(3).Substring(0,3).ToUpper() == NatureOfPayment)
                                {
                                    selectElement.selectedIndex = ind;
                                    break;
                                }
                                ind++;
                            }
                        }
                    }
                    // Second pass, over input tags only. Text fields are set by name, and radio
                    // buttons are clicked when their value equals TaxApplicable or TypeOfPayment,
                    // whatever group they belong to.
                    HtmlElementCollection inputs = _WebBrowser.Document.GetElementsByTagName("input");
                    foreach (HtmlElement elem in inputs)
                    {
                        string name = elem.GetAttribute("name");
                        // Clicking through InvokeMember runs the page's own click handling for the
                        // radio, so any script tied to the choice also runs.
                        if (elem.GetAttribute("type").Equals("radio") && elem.GetAttribute("value") == TaxApplicable)
                            elem.InvokeMember("click");
                        if (name == "Name")
                        {
                            elem.SetAttribute("Value", Names);
                        }
                        if (name == "Add_Line1")
                        {
                            elem.SetAttribute("Value", Add1);
                        }
                        if (name == "Add_Line2")
                        {
                            elem.SetAttribute("Value", Add2);
                        }
                        if (name == "Add_Line3")
                        {
                            elem.SetAttribute("Value", Add3);
                        }
                        if (name == "Add_Line4")
                        {
                            elem.SetAttribute("Value", Add4);
                        }
                        if (name == "Add_Line5")
                        {
                            elem.SetAttribute("Value", Add5);
                        }
                        if (name == "Add_PIN")
                        {
                            elem.SetAttribute("Value", PinCode);
                        }
                        if (name == "Add_EMAIL")
                        {
                            elem.SetAttribute("Value", Email);
                        }
                        if (name == "Add_MOBILE")
                        {
                            elem.SetAttribute("Value", Mobile);
                        }
                        if (elem.GetAttribute("type").Equals("radio") && elem.GetAttribute("value") == TypeOfPayment)
                            elem.InvokeMember("click");
                    }
                }
            }
            catch (Exception ex)
            {
                // The control, not the caller, raises this event, so any failure, such as a cast
                // on an unexpected element, is shown in a message box and filling stops at that
                // point.
                MessageBox.Show(ex.Message);
            }
        }
    }
}
