using System;
using System.IO;
using System.IO.Ports;
using System.Runtime.InteropServices;

namespace WELTERIX.RemoteControl
{
	/// <summary>
	/// Link to the programmer over a serial port (9600 baud, 8N1). The constructor opens nothing;
	/// failures are returned as Status. A device without modem lines, such as a pseudo-terminal,
	/// on which Mono's SerialPort cannot set DTR, is read and written directly, in the raw mode
	/// it has.
	/// </summary>
	public class SerialPortInterface : ICommunicationInterface
	{
		private readonly string portName;
		private readonly int readTimeout;
		private readonly int writeTimeout;
		private SerialPort port;
		private int device = -1;

		[StructLayout(LayoutKind.Sequential)]
		private struct PollFd
		{
			public int fd;
			public short events;
			public short revents;
		}

		[DllImport("libc", EntryPoint = "open", SetLastError = true)]
		private static extern int OpenDevice(string path, int flags);
		[DllImport("libc", EntryPoint = "close")]
		private static extern int CloseDevice(int fd);
		[DllImport("libc", EntryPoint = "read", SetLastError = true)]
		private static extern IntPtr ReadDevice(int fd, byte[] buffer, IntPtr count);
		[DllImport("libc", EntryPoint = "write", SetLastError = true)]
		private static extern IntPtr WriteDevice(int fd, byte[] buffer, IntPtr count);
		[DllImport("libc", EntryPoint = "poll", SetLastError = true)]
		private static extern int Poll(PollFd[] fds, uint count, int timeout);
		private const int ReadWriteNoControllingTerminal = 0x2 | 0x100;
		private const short PollIn = 1;
		private const int Interrupted = 4;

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
			get { return port != null && port.IsOpen || device >= 0; }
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
			catch (IOException)
			{
				port = null;
				try
				{
					device = OpenDevice(portName, ReadWriteNoControllingTerminal);
				}
				catch (Exception)
				{
				}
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
				if (port == null)
					return (int)WriteDevice(device, Message, (IntPtr)Message.Length) == Message.Length ? Status.OK : Status.CommunicationError;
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
					count += port != null ? port.Read(Message, count, Message.Length - count) : ReadDevice(count, Message);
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
		/// Reads what the device has, up to the rest of the message, waiting at most the read
		/// timeout.
		/// </summary>
		private int ReadDevice(int count, byte[] Message)
		{
			PollFd[] poll = { new PollFd { fd = device, events = PollIn } };
			int ready;
			// A signal of the runtime interrupts the wait, which then starts again.
			while ((ready = Poll(poll, 1, readTimeout)) < 0 && Marshal.GetLastWin32Error() == Interrupted)
			{
			}
			if (ready <= 0)
				throw new TimeoutException();
			byte[] buffer = new byte[Message.Length - count];
			int read = (int)ReadDevice(device, buffer, (IntPtr)buffer.Length);
			if (read < 0 && Marshal.GetLastWin32Error() == Interrupted)
				return 0;
			if (read <= 0)
				throw new IOException();
			Array.Copy(buffer, 0, Message, count, read);
			return read;
		}

		public void Close()
		{
			if (port != null)
			{
				port.Close();
				port = null;
			}
			if (device >= 0)
			{
				CloseDevice(device);
				device = -1;
			}
		}
	}
}
