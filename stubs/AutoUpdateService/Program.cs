// Stand-in for the maker's update service (autoupdate.asmx), which can't be had here. It answers
// SOAP 1.1 document/literal for the three operations that src/DraleBex/Reference.cs invokes, for
// any host name and path, from what it is sent and what its folders hold:
//   UploadFile    stores the bytes as uploads/<fileName>, with the mail and remarks beside them,
//                 and answers false when it can't store them
//   GetUpdateList lists the files of updates/ (name and size) in a DataSet
//   SendMail      writes the mail into outbox/, as there is no mail server here
// Usage: AutoUpdateService.exe <port>; the folders lie under the folder it is started in.
using System;
using System.Data;
using System.IO;
using System.Net;
using System.Text;
using System.Xml;
using System.Xml.Serialization;

namespace AutoUpdateService
{
    static class Program
    {
        const string Soap = "http://schemas.xmlsoap.org/soap/envelope/";
        const string Tempuri = "http://tempuri.org/";

        static void Main(string[] args)
        {
            HttpListener listener = new HttpListener();
            listener.Prefixes.Add("http://*:" + args[0] + "/");
            listener.Start();
            Console.WriteLine("Listening on port " + args[0]);
            while (true)
            {
                HttpListenerContext context = listener.GetContext();
                try
                {
                    XmlDocument request = new XmlDocument();
                    request.Load(context.Request.InputStream);
                    XmlElement operation = (XmlElement)request.DocumentElement["Body", Soap].FirstChild;
                    byte[] answer = Answer(operation);
                    context.Response.ContentType = "text/xml; charset=utf-8";
                    context.Response.OutputStream.Write(answer, 0, answer.Length);
                }
                catch (Exception ex)
                {
                    Console.WriteLine(ex.Message);
                    context.Response.StatusCode = 500;
                }
                context.Response.Close();
            }
        }

        static string Arg(XmlElement operation, string name)
        {
            XmlElement value = operation[name, Tempuri];
            return value == null ? null : value.InnerText;
        }

        static byte[] Answer(XmlElement operation)
        {
            MemoryStream stream = new MemoryStream();
            XmlWriter writer = XmlWriter.Create(stream, new XmlWriterSettings { Encoding = new UTF8Encoding(false) });
            writer.WriteStartElement("soap", "Envelope", Soap);
            writer.WriteStartElement("Body", Soap);
            writer.WriteStartElement(operation.LocalName + "Response", Tempuri);
            writer.WriteStartElement(operation.LocalName + "Result", Tempuri);
            switch (operation.LocalName)
            {
                case "UploadFile":
                    Directory.CreateDirectory("uploads");
                    string fileName = Path.Combine("uploads", Path.GetFileName(Arg(operation, "fileName")));
                    try
                    {
                        File.WriteAllBytes(fileName, Convert.FromBase64String(Arg(operation, "File")));
                        File.WriteAllText(fileName + ".mail.txt", "From: " + Arg(operation, "FromMail") + "\nTo: " + Arg(operation, "ToMail") + "\nRemarks: " + Arg(operation, "Remarks") + "\n");
                        writer.WriteString("true");
                    }
                    catch (Exception ex)
                    {
                        // A file that can't be stored is refused: the result is false.
                        Console.WriteLine(ex.Message);
                        writer.WriteString("false");
                    }
                    break;
                case "GetUpdateList":
                    DataSet updates = new DataSet("Updates");
                    DataTable files = updates.Tables.Add("UpdateFile");
                    files.Columns.Add("Name", typeof(string));
                    files.Columns.Add("Size", typeof(long));
                    Directory.CreateDirectory("updates");
                    foreach (FileInfo file in new DirectoryInfo("updates").GetFiles())
                        files.Rows.Add(file.Name, file.Length);
                    ((IXmlSerializable)updates).WriteXml(writer);
                    break;
                case "SendMail":
                    Directory.CreateDirectory("outbox");
                    File.WriteAllText(Path.Combine("outbox", DateTime.Now.Ticks + ".txt"), "To: " + Arg(operation, "ToAddress") + "\nSubject: " + Arg(operation, "Subject") + "\n\n" + Arg(operation, "Body") + "\n");
                    writer.WriteString("true");
                    break;
                default:
                    throw new Exception("Unknown operation " + operation.LocalName);
            }
            writer.WriteEndDocument();
            writer.Flush();
            return stream.ToArray();
        }
    }
}
