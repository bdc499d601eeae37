/*
 * Reads and writes two small XML formats on disk with System.Xml. The first is a one-barcode
 * descriptor that GenerateXML makes and that GetBarcodeValue and GetNameValue read back. The
 * second is a settings file that CreateConfigFile makes under a Config root. The settings readers
 * and writers each load the whole file, query or edit it, and for edits save it back to the same
 * path, so nothing is kept between calls. CreateConfigFile must run first, because the setters and
 * appenders expect Config, Config/Folders and Config/Users to exist.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Xml;
using System.IO;
using System.Windows.Forms;

namespace Common 
{
    /// <summary>
    /// Every member is static and the class keeps no state, so each call works only from the file
    /// path it is given.
    /// </summary>
    public class XMLUtility
    {
        public XMLUtility()
        {

        }

        /// <summary>
        /// Writes product/application/Document/Barcodes/Barcode as nested elements, with the
        /// barcode value on the single Barcode element, and returns true once the file is closed.
        /// Any exception, including one from a null sName, closes the writer if it was created and
        /// returns false, which may leave a partial file behind.
        /// </summary>
        public static bool GenerateXML(string filepath, string sPdfPath, string sBarcode, string sName)
        {
            XmlTextWriter writer = null;
            try
            {
                // The target file is created or overwritten and written in UTF-32.
                writer = new XmlTextWriter(filepath, Encoding.UTF32);
                writer.WriteStartDocument();



                writer.WriteStartElement("product");
                writer.WriteAttributeString("owner", "CDX");
                writer.WriteAttributeString("name", "Smadar");

                writer.WriteStartElement("application");
                writer.WriteAttributeString("name", "Smadar-SmadarRecover");
                writer.WriteStartElement("Document");
                // An empty sName falls back to the PDF file name without its folder or extension,
                // so "C:\scans\invoice.pdf" gives "invoice"; GetNameValue later returns this
                // attribute.
                if (sName.Length == 0)
                {
                    writer.WriteAttributeString("name", Path.GetFileNameWithoutExtension(sPdfPath));
                }
                else
                {
                    writer.WriteAttributeString("name", sName);
                }
                writer.WriteAttributeString("company", "Contoso Documents");
                writer.WriteAttributeString("user", Environment.UserName);

                writer.WriteStartElement("Barcodes");
                // The count is fixed at "1" because exactly one Barcode element, on page 1, is
                // written below.
                writer.WriteAttributeString("count", "1");

                writer.WriteStartElement("Barcode");
                writer.WriteAttributeString("page", "1");

                writer.WriteAttributeString("value", sBarcode);

                // End Barcode
                writer.WriteEndElement();

                // End Barcodes
                writer.WriteEndElement();

                // End Document
                writer.WriteEndElement();

                // End application
                writer.WriteEndElement();

                // End product
                writer.WriteEndElement();




                writer.WriteEndDocument();

                // Close flushes the writer and releases the file so it can be read back straight
                // away.
                writer.Close();

                return true;
            }
            catch
            {

                if (writer != null)
                    writer.Close();
                return false;
            }
        }

        /// <summary>
        /// Writes a fresh settings file with default values and returns nothing; an exception
        /// closes the writer and is otherwise dropped, so callers cannot tell whether the file was
        /// made.
        /// </summary>
        public static void CreateConfigFile(string filepath)
        {
            XmlTextWriter writer = null;
            try
            {
                writer = new XmlTextWriter(filepath, Encoding.UTF32);
                writer.WriteStartDocument();

                writer.WriteStartElement("Config");

                // Each setting is a direct child of Config holding plain text, which is the shape
                // GetParameterValue and SetParameterValue look up by element name.
                writer.WriteElementString("InFolder", "");
                writer.WriteElementString("OutFolder", "");
                writer.WriteElementString("Password", "");
                writer.WriteElementString("Refresh", "300");
                writer.WriteElementString("Allow", "0");
                writer.WriteElementString("DefFrom", "0");
                writer.WriteElementString("PageFrom", "");
                writer.WriteElementString("DefTo", "0");
                writer.WriteElementString("PageTo", "");
                writer.WriteElementString("DefOk", "0");
                writer.WriteElementString("Thumbnails", "0");
                writer.WriteElementString("ShowMsg", "0");



                // Folders and Users start empty; AppendFolder and AppendUser add children to them
                // and fail if these containers are absent.
                writer.WriteStartElement("Folders");

                writer.WriteEndElement();

                writer.WriteStartElement("Users");

                writer.WriteEndElement();


                writer.WriteEndElement();
                writer.WriteEndDocument();

                writer.Close();
            }
            catch
            {
                if (writer != null)
                    writer.Close();
            }
        }
        /// <summary>
        /// Loads a descriptor and returns the value attribute of the last Barcode element, or ""
        /// when there is none. The stream is opened before the try, so a missing or locked file
        /// throws to the caller; load errors or a Barcode without a value attribute show a message
        /// and return "".
        /// </summary>
        public static string GetBarcodeValue(string filepath)
        {
            XmlDocument doc = new XmlDocument();
            doc.XmlResolver = null;
            FileStream fs = new FileStream(filepath, FileMode.Open);
            try
            {
                doc.Load(fs);
                string strValue = "";
                // GetElementsByTagName searches the whole document, so the loop keeps overwriting
                // strValue and only the last match survives.
                XmlNodeList Nodelist = doc.GetElementsByTagName("Barcode");
                for (int i = 0; i < Nodelist.Count; i++)
                {
                    strValue = Nodelist[i].Attributes["value"].Value;
                }
                fs.Close();
                return strValue;


            }
            catch (Exception ex)
            {
                fs.Close();
                MessageBox.Show(ex.Message);
                return "";
            }

        }
        /// <summary>
        /// Follows the same pattern as GetBarcodeValue, but returns the name attribute of the last
        /// Document element, which GenerateXML filled from sName or the PDF file name.
        /// </summary>
        public static string GetNameValue(string filepath)
        {
            XmlDocument doc = new XmlDocument();
            doc.XmlResolver = null;
            FileStream fs = new FileStream(filepath, FileMode.Open);
            try
            {
                doc.Load(fs);
                string strName = "";
                XmlNodeList Nodelist = doc.GetElementsByTagName("Document");
                for (int i = 0; i < Nodelist.Count; i++)
                {
                    strName = Nodelist[i].Attributes["name"].Value;
                }
                fs.Close();
                return strName;


            }
            catch (Exception ex)
            {
                fs.Close();
                MessageBox.Show(ex.Message);
                return "";
            }

        }

        /// <summary>
        /// Returns the text of the Config child called name, so "Refresh" gives "300" in a fresh
        /// file; a missing element gives "" without a message. Because name is joined into an XPath
        /// expression, it must form a valid path step.
        /// </summary>
        public static string GetParameterValue(string filepath, string name)
        {
            XmlDocument doc = new XmlDocument();
            doc.XmlResolver = null;
            FileStream fs = new FileStream(filepath, FileMode.Open);
            try
            {
                doc.Load(fs);
                XmlNode Node = doc.SelectSingleNode("Config/" + name);
                fs.Close();
                if (Node == null) return "";
                return Node.InnerText;


            }
            catch (Exception ex)
            {
                fs.Close();
                MessageBox.Show(ex.Message);
                return "";
            }

        }
        /// <summary>
        /// Updates the text of Config/name, or appends a new element with that name under Config if
        /// none exists, then rewrites the whole file. Returns true on success; errors, including a
        /// missing Config root, show a message and return false.
        /// </summary>
        public static bool SetParameterValue(string filepath, string name, string value)
        {
            XmlDocument doc = new XmlDocument();
            doc.XmlResolver = null;
            FileStream fs = new FileStream(filepath, FileMode.Open);
            try
            {
                doc.Load(fs);
                XmlNode Node = doc.SelectSingleNode("Config/" + name);
                if (Node == null)
                {
                    XmlNode Root = doc.SelectSingleNode("Config");
                    XmlElement e = doc.CreateElement(name);
                    XmlText t = doc.CreateTextNode(value);
                    e.AppendChild(t);
                    Root.AppendChild(e);
                }
                else
                {
                    Node.InnerText = value;
                }
                // The read stream is closed before Save because Save reopens the same path for
                // writing.
                fs.Close();
                doc.Save(filepath);

                return true;


            }
            catch (Exception ex)
            {
                fs.Close();
                MessageBox.Show(ex.Message);



                return false;
            }

        }
        /// <summary>
        /// Returns the UserFolder text of every User whose UserName matches sUserName ignoring
        /// case, so one name can map to several folders. On error it shows a message and returns
        /// null rather than an empty list.
        /// </summary>
        public static List<string> GetUserFolders(string filepath, string sUserName)
        {
            List<string> userfoldersList = new List<string>();

            XmlDocument doc = new XmlDocument();
            doc.XmlResolver = null;
            FileStream fs = new FileStream(filepath, FileMode.Open);
            try
            {
                doc.Load(fs);
                XmlNodeList Nodelist = doc.GetElementsByTagName("User");
                for (int i = 0; i < Nodelist.Count; i++)
                {
                    // The i-th UserName and UserFolder come from document-wide lists rather than
                    // from inside the i-th User. The pairing therefore holds only while each User
                    // has exactly one of each, in order, as AppendUser writes them.
                    XmlElement e1 = (XmlElement)doc.GetElementsByTagName("UserName")[i];
                    if (e1.InnerText.ToUpper() == sUserName.ToUpper())
                    {
                        XmlElement e2 = (XmlElement)doc.GetElementsByTagName("UserFolder")[i];
                        userfoldersList.Add(e2.InnerText);
                    }

                }
                fs.Close();
                return userfoldersList;


            }
            catch (Exception ex)
            {
                fs.Close();
                MessageBox.Show(ex.Message);



                return null;
            }

        }
        /// <summary>
        /// Joins the Name text of each folder with a "|" before every entry, so folders A and B
        /// give "|A|B" and no folders give "".
        /// </summary>
        public static string GetFolders(string filepath)
        {
            XmlDocument doc = new XmlDocument();
            doc.XmlResolver = null;
            FileStream fs = new FileStream(filepath, FileMode.Open);
            try
            {
                doc.Load(fs);
                string strName = "";
                XmlNodeList Nodelist = doc.GetElementsByTagName("Folder");
                for (int i = 0; i < Nodelist.Count; i++)
                {
                    // The i-th Name in the whole document stands for the i-th Folder, which holds
                    // while Name elements appear only inside Folder entries.
                    XmlElement e = (XmlElement)doc.GetElementsByTagName("Name")[i];
                    strName += "|" + e.InnerText;
                }
                fs.Close();
                return strName;


            }
            catch (Exception ex)
            {
                fs.Close();
                MessageBox.Show(ex.Message);
                return "";
            }

        }
        /// <summary>
        /// Builds "|name,folder" for each user, so two users give "|u1,C:\a|u2,C:\b" and no users
        /// give "".
        /// </summary>
        public static string GetUsers(string filepath)
        {
            XmlDocument doc = new XmlDocument();
            doc.XmlResolver = null;
            FileStream fs = new FileStream(filepath, FileMode.Open);
            try
            {
                doc.Load(fs);
                string strNames = "";
                XmlNodeList Nodelist = doc.GetElementsByTagName("User");
                for (int i = 0; i < Nodelist.Count; i++)
                {
                    XmlElement e1 = (XmlElement)doc.GetElementsByTagName("UserName")[i];
                    XmlElement e2 = (XmlElement)doc.GetElementsByTagName("UserFolder")[i];
                    strNames += "|" + e1.InnerText + "," + e2.InnerText;
                }
                fs.Close();
                return strNames;


            }
            catch (Exception ex)
            {
                fs.Close();
                MessageBox.Show(ex.Message);
                return "";
            }

        }
        /// <summary>
        /// Removes every User element and saves, leaving an empty Users element that AppendUser can
        /// refill. Here Load takes the path directly, so there is no stream to close on either
        /// path.
        /// </summary>
        public static bool ClearUsers(string filepath)
        {
            try
            {
                XmlDocument doc = new XmlDocument();
                doc.XmlResolver = null;
                doc.Load(filepath);
                XmlNodeList userNodes = doc.GetElementsByTagName("User");
                // The list returned by GetElementsByTagName is live and shrinks as nodes are
                // removed, so walking from the end keeps each remaining index valid.
                for (int i = userNodes.Count - 1; i >= 0; i--)
                {
                    XmlNode n = userNodes.Item(i);
                    if (n != null)
                    {
                        XmlNode parent = n.ParentNode;
                        parent.RemoveChild(n);
                    }
                }
                doc.Save(filepath);
                return true;
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message);
                return false;
            }
        }
        /// <summary>
        /// Works the same way as ClearUsers but for Folder elements, keeping the empty Folders
        /// container.
        /// </summary>
        public static bool ClearFolders(string filepath)
        {
            try
            {
                XmlDocument doc = new XmlDocument();
                doc.XmlResolver = null;
                doc.Load(filepath);
                XmlNodeList folderNodes = doc.GetElementsByTagName("Folder");
                for (int i = folderNodes.Count - 1; i >= 0; i--)
                {
                    XmlNode n = folderNodes.Item(i);
                    if (n != null)
                    {
                        XmlNode parent = n.ParentNode;
                        parent.RemoveChild(n);
                    }
                }
                doc.Save(filepath);
                return true;
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message);
                return false;
            }
        }
        /// <summary>
        /// Appends a Folder holding one Name with sFolder under Config/Folders and saves.
        /// Duplicates are not checked, and because there is no return value, errors only show a
        /// message.
        /// </summary>
        public static void AppendFolder(string filepath, string sFolder)
        {
            XmlDocument doc = new XmlDocument();
            doc.XmlResolver = null;
            FileStream fs = new FileStream(filepath, FileMode.Open);
            try
            {
                doc.Load(fs);


                XmlNode Node = doc.SelectSingleNode("Config/Folders");

                XmlElement eParent = doc.CreateElement("Folder");
                XmlElement e = doc.CreateElement("Name");
                XmlText t = doc.CreateTextNode(sFolder);
                e.AppendChild(t);

                eParent.AppendChild(e);
                // Node is null when the file lacks Config/Folders, so this append throws and ends
                // in the catch without saving.
                Node.AppendChild(eParent);

                fs.Close();
                doc.Save(filepath);


            }
            catch (Exception ex)
            {
                fs.Close();
                MessageBox.Show(ex.Message);
            }
        }
        /// <summary>
        /// Appends a User with UserName and UserFolder children, in that order, which GetUsers and
        /// GetUserFolders rely on. Returns true after saving; a missing Config/Users throws at the
        /// append, and that or any other error shows a message and returns false.
        /// </summary>
        public static bool AppendUser(string filepath, string sName, string sFolder)
        {
            XmlDocument doc = new XmlDocument();
            doc.XmlResolver = null;
            FileStream fs = new FileStream(filepath, FileMode.Open);
            try
            {
                doc.Load(fs);


                XmlNode Node = doc.SelectSingleNode("Config/Users");
                XmlElement e1 = doc.CreateElement("User");
                XmlElement e = doc.CreateElement("UserName");
                XmlElement e2 = doc.CreateElement("UserFolder");
                XmlText t = doc.CreateTextNode(sName);
                XmlText t2 = doc.CreateTextNode(sFolder);
                e.AppendChild(t);
                e2.AppendChild(t2);
                e1.AppendChild(e);
                e1.AppendChild(e2);
                Node.AppendChild(e1);

                fs.Close();
                doc.Save(filepath);

                return true;


            }
            catch (Exception ex)
            {
                fs.Close();
                MessageBox.Show(ex.Message);



                return false;
            }

        }




    }
}
