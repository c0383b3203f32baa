namespace WELTERIX.RemoteControl
{
	/// <summary>
	/// The programmer, reached through its communication interface.
	/// </summary>
	public class WELTERIXProg
	{
		private readonly ICommunicationInterface communicationInterface;
		private bool isConnected;

		/// <summary>
		/// Opens nothing; the link is made by Connect.
		/// </summary>
		public WELTERIXProg(ICommunicationInterface CommunicationInterface)
		{
			communicationInterface = CommunicationInterface;
		}

		/// <summary>
		/// True between a successful Connect and Disconnect.
		/// </summary>
		public bool IsConnected
		{
			get { return isConnected; }
		}
	}
}
