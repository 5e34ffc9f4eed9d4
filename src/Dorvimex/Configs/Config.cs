/*
 * Holds the application's settings as a lazily created singleton backed by an XML file named by
 * ConfigFileName inside the folder held in Path. The constructor reads that file through Load into
 * a Settings object and a few own fields. The lookup helpers search elements under
 * flowmeterconsole and fall back to defaults when an element is missing or empty. Save rebuilds
 * the XML from the file on disk, or from a built-in template, writes every stored value back and
 * overwrites the file. Path must be set before Instance is first read, because the constructor
 * loads from it at that moment.
 */
using System;
using System.Text;
using System.Xml;
using System.IO;
using static FlowMeter.UI.Common.SelectDeviceForm;
using Dorvimex.Crypt;

namespace Dorvimex.Configs
{
    public class Config
	{
		private static object syncRoot = new object();
		/// <summary>
		/// Marked volatile so that a thread which sees a non-null instance outside the lock in
		/// Instance also sees the object fully built.
		/// </summary>
		private static volatile Config instance;

		/// <summary>
		/// Document element of whichever XmlDocument Load or Save built last; GetValue,
		/// GetBoolValue, GetIntValue and StoreValue all search from it, so Save reassigns it before
		/// any StoreValue call.
		/// </summary>
		private XmlNode root;

		public static string ConfigFileName = "Config.xml";
		/// <summary>
		/// Folder without a trailing separator: Load and Save append "\\" and ConfigFileName
		/// themselves, so a Path of C:\App gives C:\App\Config.xml.
		/// </summary>
		public static string Path;


		public static Config Instance
		{
			get
			{
				// The first check skips the lock once the singleton exists; the second, inside the
				// lock, stops two threads that both saw null from each constructing a Config.
				if (instance == null)
				{
					lock (syncRoot)
					{
						if (instance == null)
						{
							instance = new Config();
						}
					}
				}

				return instance;
			}
		}

        private Settings s;
		public Settings Settings
		{
			get { return s; }
            set { s = value; }
        }
        


		protected XmlDocument doc = null;

		protected Config()
		{
            // Settings is created before Load runs because Load writes straight into s.
            s = new Settings();
			Load (Path);
		}

		#region Xml Methods

		protected int GetIntAttr(XmlNode node,string attribute)
		{
			// Throws when the attribute is missing or its text is not an integer, so callers test
			// Attributes for null first.
			return Convert.ToInt32(node.Attributes[attribute].Value);
		}

		protected string GetAttr(XmlNode node,string attribute)
		{
			return node.Attributes[attribute].Value;
		}

		protected void SetAttr(XmlNode node,string attribute,string value)
		{
			// Assumes the attribute already exists; Save appends any missing attribute before
			// calling this.
			node.Attributes[attribute].Value = value;
		}

		protected void SetAttr(XmlNode node,string attribute,int value)
		{
			SetAttr(node,attribute,value.ToString());
		}

		#endregion Xml Methods
        #region Security
        public string Crypt(string password)
        {
            // Encoding.ASCII turns every non-ASCII character into '?', so such a password does not
            // come back unchanged from Decrypt, which reverses the steps: Base64, decrypt, ASCII.
            byte[] crypt = CryptTools.Encrypt(Encoding.ASCII.GetBytes(password));
            return Convert.ToBase64String(crypt);
        }       

        public string Decrypt(string cryptPassword)
        {
            // FromBase64String throws a FormatException on text that is not Base64, so a
            // hand-edited password element makes Load fail.
            byte[] crypt = Convert.FromBase64String(cryptPassword);
            crypt = CryptTools.Decrypt(crypt);
            return Encoding.ASCII.GetString(crypt);
        }
        #endregion
		protected void Load (string path)
		{
			path+= "\\" + ConfigFileName;
			doc = new XmlDocument();

            // A missing file gives an in-memory default document only; nothing is written to disk
            // until Save.
            if (!File.Exists(path))
            {
                doc.LoadXml("<calvavo>" +
                            "<flowmeterconsole>" +
                            "<language>eng</language>" +
                            "<isMeterBus>false</isMeterBus>" +
                            "<modbusAddress>1</modbusAddress>" +
                            "<isComOverTcp>false</isComOverTcp>" +
                            "<isGSM>false</isGSM>" +
                            "<timeoutGSM>5000</timeoutGSM>" +
                            "<lastused>" +
                            "<security>" +
                            "<password/>" +
                            "</security>" +
                            "</lastused>" +
                            "</flowmeterconsole>" +
                            "</calvavo>");
            }
            else
            {
                doc.Load(path);
            }

			root = doc.DocumentElement;
			XmlNode node = root.SelectSingleNode("flowmeterconsole/lastused");

			// Both lastused attributes are optional; when absent the fixed fallback strings are
			// used.
			if (node.Attributes["comproperty"]!=null)
				s.lastComPort = GetAttr(node,"comproperty");
			else
				s.lastComPort = "COM,COM1,9600";

			if (node.Attributes["devicetype"]!=null)
				s.lastDeviceType = GetAttr(node,"devicetype");
			else
				s.lastDeviceType = "Auto detect";

            node = root.SelectSingleNode("flowmeterconsole/lastused/security/password");
            // An empty password element leaves s.password at whatever value Settings starts with.
            if (!String.IsNullOrEmpty(node.InnerText))
            s.password = Decrypt(node.InnerText);

            // The default template has no dirs/data element, so the data directory stays empty
            // until Save creates it.
            dataDirectory = GetValue("dirs/data", "");
            language = GetValue("language","");
            // GetBoolValue accepts only the exact text "True"; Save writes bool.ToString(), which
            // gives "True" or "False", so saved values round-trip, while the lowercase "false" in
            // the template reads as false.
            s.isMeterBus = GetBoolValue("isMeterBus");
            s.modbusAddress = GetIntValue("modbusAddress",1);
            s.isComOverTcp = GetBoolValue("isComOverTcp");
            s.isGSM = GetBoolValue("isGSM");
            s.phoneNumber = GetValue("phoneNumber");
            s.tcpAddress = GetValue("tcpAddress");
            s.TcpPort = GetIntValue("TcpPort", 502);
            s.isDialEnabled = GetBoolValue("isDialEnabled");
            // Field initializers run before the constructor body, so timeoutGSM already holds 5000
            // here and serves as its own default.
            timeoutGSM = GetIntValue("timeoutGSM", timeoutGSM);
            // The default is whatever mbusAddress value a new Settings object already holds.
            s.mbusAddress = GetIntValue("mBusAddress", s.mbusAddress);
            s.Retries = GetIntValue("retries", 10);

            // With the fallback "COM,COM1,9600" the value contains "COM", so tabserial defaults to
            // it; only a stored comproperty without "COM" falls back to this literal.
            string defaultCom = "COM,COM1,-1,8,One,Even";
            if (s.lastComPort != null && s.lastComPort.Contains("COM"))
                defaultCom = s.lastComPort;

            // TAB
            s.TabCOM = GetValue("tabserial", defaultCom);
            s.TabIrDA = GetValue("tabirda", "IrDA,");

            //Developer mode
            node = root.SelectSingleNode("flowmeterconsole/developer");
            // Only the presence of a developer element counts; its content is ignored.
            isDeveloper = (node != null);
		}

        private string GetValue(string nodeName, string defaultValue="")
        {
            // nodeName may hold a sub-path such as "dirs/data"; it is always taken relative to
            // flowmeterconsole.
            XmlNode node = root.SelectSingleNode("flowmeterconsole/" + nodeName);

            if (node != null)
            {
                if (!String.IsNullOrEmpty(node.InnerText))
                    return node.InnerText;
            }
            // A missing element and an empty one both yield the default, so an element cannot set
            // a value to empty text.
            return defaultValue;
        }


        private bool GetBoolValue (string nodeName)
		{
			XmlNode node = root.SelectSingleNode("flowmeterconsole/" + nodeName);
            
            if (node != null)
			{
                if (!String.IsNullOrEmpty(node.InnerText))
                    return (node.InnerText == Boolean.TrueString);
            }
            return false;
		}

        private int GetIntValue(string nodeName, int defaultValue = 0)
        {
            XmlNode node = root.SelectSingleNode("flowmeterconsole/" + nodeName);

            if (node != null)
            {
                // Convert.ToInt32 throws on non-numeric or out-of-range text, and the exception
                // escapes Load and the constructor.
                if (!String.IsNullOrEmpty(node.InnerText))
                    return Convert.ToInt32(node.InnerText);
            }
            return defaultValue;
        }


		public void Save()
		{
			// The file is read again rather than reusing the document from Load, so elements Save
			// does not touch stay as they are on disk.
			string path = Path + "\\" + ConfigFileName;
			doc = new XmlDocument();
			// This template differs from the one in Load: it already holds dirs/data, and
			// StoreValue appends whichever other elements are missing.
			if (File.Exists(path))
				doc.Load(path);
			else
				doc.LoadXml("<calvavo><flowmeterconsole><language></language><lastused><security><password></password></security></lastused><dirs><data></data></dirs></flowmeterconsole></calvavo>");

			root = doc.DocumentElement;

			XmlNode node = root.SelectSingleNode("flowmeterconsole/lastused");
			// SetAttr needs the attribute to exist, so a missing one is created and appended
			// first; the same holds for devicetype below.
			if (node.Attributes["comproperty"] == null)
			{
				XmlAttribute attr = doc.CreateAttribute("comproperty");
				node.Attributes.Append(attr);			
			}

			SetAttr(node, "comproperty", s.lastComPort);

			if (node.Attributes["devicetype"] == null)
			{
				XmlAttribute attr = doc.CreateAttribute("devicetype");
				node.Attributes.Append(attr);			
			}

			SetAttr(node, "devicetype", s.lastDeviceType);


            node = root.SelectSingleNode("flowmeterconsole/lastused/security/password");
            // A null password becomes empty so that Crypt always receives a string and the element
            // always gets a value.
            if (s.password == null) s.password = string.Empty;
            node.InnerText = Crypt(s.password);           

            // Data Directory
			node = root.SelectSingleNode("flowmeterconsole/dirs/data");
			XmlNode xmlChild;
			// When dirs/data is missing both elements are built and appended; otherwise RemoveAll
			// clears its old content so that only one CDATA section remains.
			if (node == null)
			{
				xmlChild = doc.CreateElement("dirs");
				node = root.SelectSingleNode("flowmeterconsole");
				node.AppendChild(xmlChild);
				node = root.SelectSingleNode("flowmeterconsole/dirs");

				xmlChild = doc.CreateElement("data");
				node.AppendChild(xmlChild);

				node = root.SelectSingleNode("flowmeterconsole/dirs/data");			
			}
			else
				node.RemoveAll();
			
			// Inside a CDATA section the directory text is stored without XML escaping.
			XmlCDataSection data = doc.CreateCDataSection(dataDirectory);
			node.AppendChild(data);

            // timeoutGSM is read in Load but never written back here.
            StoreValue("language", language);
            StoreValue("isMeterBus", s.isMeterBus);
            StoreValue("modbusAddress", s.modbusAddress);
            StoreValue("isComOverTcp", s.isComOverTcp);
            StoreValue("isGSM", s.isGSM);
            StoreValue("phoneNumber", s.phoneNumber);
            StoreValue("tcpAddress", s.tcpAddress);
            StoreValue("TcpPort", s.TcpPort);
            
            StoreValue("isDialEnabled", s.isDialEnabled);
            StoreValue("mBusAddress", s.mbusAddress);
            StoreValue("retries", s.Retries);

            // TAB
            StoreValue("tabserial", s.TabCOM);
            StoreValue("tabirda", s.TabIrDA);
            
            // Overwrites the file at the same path that Load reads.
            doc.Save(path);
		}

        /// <summary>
        /// value must not be null, because value.ToString() is called on it; a missing element is
        /// appended as the last child of flowmeterconsole.
        /// </summary>
        private void StoreValue(string nodeName, Object value)
        {
            XmlNode node = root.SelectSingleNode("flowmeterconsole/" + nodeName);
           

            if (node == null)
            {
                XmlNode xmlChild = doc.CreateElement(nodeName);
                node = root.SelectSingleNode("flowmeterconsole");
                node.AppendChild(xmlChild);
                node = xmlChild;              
            }
            node.InnerText = value.ToString();

        }

        public void SetLastCommProp(string prop)
        {
            s.lastComPort = prop;
        }

        public void SetRetries(int v)
        {
            s.Retries = v;
        }


        public void SetLastDeviceType(string t)
        {
            s.lastDeviceType = t;
        }

        private string dataDirectory = string.Empty;
		/// <summary>
		/// Changes stay in memory until Save writes them to dirs/data.
		/// </summary>
		public string DataDirectory
		{get { return dataDirectory; }
		 set { dataDirectory = value; } }

        private bool isDeveloper = false;
        public bool IsDeveloper
        { 
            get { return isDeveloper; }
            set { isDeveloper = value; }
        }

        private string language;
        public string Language
        {
            get { return language; }
            set { language = value; }
        }

        private int timeoutGSM=5000;
        /// <summary>
        /// Read-only: the value comes only from Load or the field initializer.
        /// </summary>
        public int TimeoutGSM
        {
            get { return timeoutGSM; }
        }
   
	}
}
