using System;
using System.IO.Ports;

namespace WELTERIX.RemoteControl
{
	/// <summary>
	/// Link to the programmer over a serial port (9600 baud, 8N1). The constructor opens nothing;
	/// failures are returned as Status.
	/// </summary>
	public class SerialPortInterface : ICommunicationInterface
	{
		private readonly string portName;
		private readonly int readTimeout;
		private readonly int writeTimeout;
		private SerialPort port;

		/// <param name="ReadTimeout">Read timeout in milliseconds</param>
		/// <param name="WriteTimeout">Write timeout in milliseconds</param>
		public SerialPortInterface(string PortName, int ReadTimeout, int WriteTimeout)
		{
			portName = PortName;
			readTimeout = ReadTimeout;
			writeTimeout = WriteTimeout;
		}

		public bool IsOpen
		{
			get { return port != null && port.IsOpen; }
		}

		public string Name
		{
			get { return portName; }
		}

		/// <summary>
		/// Opens the port; when it cannot be opened IsOpen stays false.
		/// </summary>
		public void Open()
		{
			Close();
			try
			{
				port = new SerialPort(portName, 9600, Parity.None, 8, StopBits.One);
				port.ReadTimeout = readTimeout;
				port.WriteTimeout = writeTimeout;
				port.Open();
			}
			catch (Exception)
			{
				port = null;
			}
		}

		public Status Transmit(byte[] Message)
		{
			if (!IsOpen)
				return Status.PortClosed;
			try
			{
				port.Write(Message, 0, Message.Length);
				return Status.OK;
			}
			catch (TimeoutException)
			{
				return Status.TimeOut;
			}
			catch (Exception)
			{
				return Status.CommunicationError;
			}
		}

		/// <summary>
		/// Fills the whole buffer, or returns TimeOut.
		/// </summary>
		public Status Receive(byte[] Message)
		{
			if (!IsOpen)
				return Status.PortClosed;
			try
			{
				int count = 0;
				while (count < Message.Length)
					count += port.Read(Message, count, Message.Length - count);
				return Status.OK;
			}
			catch (TimeoutException)
			{
				return Status.TimeOut;
			}
			catch (Exception)
			{
				return Status.CommunicationError;
			}
		}

		public void Close()
		{
			if (port != null)
			{
				port.Close();
				port = null;
			}
		}
	}
}
