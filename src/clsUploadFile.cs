/*
 * Uploads one file to the update web service using values from a key=value parameter file, and
 * reports the outcome on the console. The constructor does all the work: validateParam loads the
 * file through ReadFile and SetParamValue, then the file is read whole and sent in one UploadFile
 * call with the joined remarks. Any failure, from a missing key to a service error, is caught and
 * printed, so the constructor does not throw.
 */
using System;
using System.IO;

namespace GalneRix
{
    public class clsUploadFile
    {
        string FromMail = null;
        string ToMail = null;
        string FilePath = null;
        string UserName = null;
        string Note1 = null;
        string Note2 = null;
        string Note3 = null;
        string Note4 = null;
        /// <summary>
        /// Joins the user name and four notes, each followed by the literal characters /n. A null
        /// part adds nothing, because string concatenation treats null as empty.
        /// </summary>
        string Remarks
        {
            get
            {
                return UserName + "/n" + Note1 + "/n" + Note2 + "/n" + Note3 + "/n" + Note4 + "/n";
            }
        }
        /// <summary>
        /// Keys are upper-cased, so "FromEmail" and "FROMEMAIL" both match, but they are not
        /// trimmed. Values are trimmed.
        /// </summary>
        void SetParamValue(string ParamName, string ParamValue)
        {
            try
            {
                ParamValue = ParamValue.Trim();
                ParamName = ParamName.ToUpper();
                switch (ParamName)
                {
                    case "FROMEMAIL":
                        FromMail = ParamValue;
                        break;
                    case "TOEMAIL":
                        ToMail = ParamValue;
                        break;
                    case "USERNAME":                    
                        UserName = ParamValue;
                        break;
                    case "NOTE1":
                        Note1 = ParamValue;
                        break;
                    case "NOTE2":
                        Note2 = ParamValue;
                        break;
                    case "NOTE3":
                        Note3 = ParamValue;
                        break;
                    case "NOTE4":
                        Note4 = ParamValue;
                        break;
                    case "FILEPATH":
                        FilePath = ParamValue;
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
        void validateParam()
        {
            ReadFile();
            if (FromMail == null)
                throw new Exception("From Mail not provided");
            if (ToMail == null)
                throw new Exception("To Mail not provided");
            // Remarks count as provided when any one of the five parts is present.
            if (UserName == null && Note1 == null && Note2 == null && Note3 == null && Note4 == null)
                throw new Exception("Remarks not provided");
            if (FilePath == null)
                throw new Exception("File not provided");
        }

        public clsUploadFile()
        {
            try
            {
                validateParam();
                GalneRix.DraleBex.AutoUpdate Up = new GalneRix.DraleBex.AutoUpdate();
                // -1 disables the client timeout, so a large upload is not cut off while the
                // synchronous call waits.
                Up.Timeout = -1;
                byte[] Filedata = null;
                Up.Url = "http://updates.example/autoupdate.asmx";
                FileInfo fileInfo = new FileInfo(FilePath);
                long length = fileInfo.Length;
                // The division happens on longs before conversion, so the size is rounded down to
                // whole millions of bytes: 4,500,000 bytes gives 4 and is refused, while 3,999,999
                // gives 3 and is sent.
                double sizeInMB = Convert.ToDouble(length / 1000000);
                if (sizeInMB < 4)
                {
                    System.IO.FileStream fStream = new System.IO.FileStream(FilePath, FileMode.Open, FileAccess.Read);
                    BinaryReader br = new BinaryReader(fStream);
                    // The whole file is held in memory and sent as one byte array, which the proxy
                    // encodes as base64.
                    Filedata = br.ReadBytes((int)length);
                    br.Close(); fStream.Close(); fStream.Dispose();
                    if (Up.UploadFile("SECURITY_CODE_PLACEHOLDER", fileInfo.Name, Remarks, FromMail, ToMail, Filedata))
                    {
                        Console.WriteLine("Upload File Complete");
                    }
                    else
                    {
                        Console.WriteLine("Upload File Failed");
                    }
                }
                else
                {
                    Console.WriteLine("The file selected exceeds the size limit for uploads.");
                }                
            }
            catch (Exception ex)
            {
                Console.WriteLine(ex.Message);
            }
        }
    }
    /// <summary>
    /// Process-wide static state. args must be filled before either class above is constructed,
    /// since both read their parameter file path from args[2].
    /// </summary>
    static public class clsConstant
    {
        static public string FormType;
        static public string[] args;
    }
}
