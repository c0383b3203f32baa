namespace WELTERIX.RemoteControl
{
	/// <summary>
	/// Link to the programmer over USB. This build knows no USB programmer driver, so it reports no
	/// device: Open leaves IsOpen false and transfers return NotFound.
	/// </summary>
	public class UniversalSerialBusInterface : ICommunicationInterface
	{
		private readonly int timeout;

		/// <param name="Timeout">Timeout in milliseconds</param>
		public UniversalSerialBusInterface(int Timeout)
		{
			timeout = Timeout;
		}

		public bool IsOpen
		{
			get { return false; }
		}

		public string Name
		{
			get { return "USB"; }
		}

		public void Open()
		{
		}

		public Status Transmit(byte[] Message)
		{
			return Status.NotFound;
		}

		public Status Receive(byte[] Message)
		{
			return Status.NotFound;
		}

		public void Close()
		{
		}
	}
}
