/*
 * Holds the settings for reaching a device over TCP/IP: an address, a port and two public flags,
 * all set by the constructor and writable afterwards.
 */
namespace DORVIMEX.Communication.Tcp
{
    public class TcpIpDeviceCommunicationInfo
    {
        #region attributes

        private string myAddress;
        private ushort myPort;
        public bool IsComOverTcp;
        public bool IsGSM;

        #endregion

        #region properties

        public string	Address 
		{ 
			get { return myAddress;}
			set { myAddress=value; }
		}
		
		/// <summary>
		/// Being a ushort, the port is limited to 0–65535.
		/// </summary>
		public ushort	Port	
		{ 
			get { return myPort; }
			set { myPort=value; }
		}
		
		#endregion
        /// <summary>
        /// Assigns the values as given, without checking them, so a null or empty address is stored
        /// as is.
        /// </summary>
        public TcpIpDeviceCommunicationInfo(string address, ushort port, bool isComOverTcp, bool isGSM)
        {
            this.Address = address;
            this.Port = port;
            this.IsComOverTcp = isComOverTcp;
            this.IsGSM = isGSM;
        }       
    }
}
