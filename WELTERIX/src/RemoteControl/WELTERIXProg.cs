using System;
using System.Text;

namespace WELTERIX.RemoteControl
{
	/// <summary>
	/// The programmer, reached through its communication interface.
	/// Frames, both ways: STX (0x02), command, data length (2 bytes, low first), data, and a
	/// CRC-16/CCITT (polynomial 0x1021, start 0xFFFF, 2 bytes, low first) of command, length and
	/// data. A bad STX or length is a FrameError, a bad CRC a CRCError.
	/// Requests and the data of their answers, which echo the command and begin with a result
	/// (0 done, 1 secured: a password is needed or was wrong, 2 a request it cannot do):
	/// 'I' identify, no data: result, Signature byte, State byte, 1 when a password is needed;
	/// 'P' password, its ASCII text: result;
	/// 'H' header of a slot, the slot number: result, the header of its DeviceFile;
	/// 'F' file of a slot, the slot number: result, its DeviceFile (header and memory);
	/// 'W' write a slot, the slot number and a DeviceFile: result.
	/// </summary>
	public class WELTERIXProg
	{
		/// <summary>
		/// Gives the password when the programmer asks for one; null when the user gives none.
		/// </summary>
		public delegate string PasswordRequest();

		public const byte STX = 0x02;
		public const byte Identify = (byte)'I';
		public const byte Password = (byte)'P';
		public const byte Header = (byte)'H';
		public const byte ReadSlot = (byte)'F';
		public const byte WriteSlot = (byte)'W';
		/// <summary>
		/// Longest data of a frame.
		/// </summary>
		public const int MaximumLength = 1024;

		private readonly ICommunicationInterface communicationInterface;
		private bool isConnected;
		private Signature signature;
		private State state;

		/// <summary>
		/// Opens nothing; the link is made by Connect.
		/// </summary>
		public WELTERIXProg(ICommunicationInterface CommunicationInterface)
		{
			communicationInterface = CommunicationInterface;
		}

		#region Properties

		/// <summary>
		/// True between a successful Connect and Disconnect.
		/// </summary>
		public bool IsConnected
		{
			get { return isConnected; }
		}

		/// <summary>
		/// What the programmer is, as it said when connected.
		/// </summary>
		public Signature Signature
		{
			get { return signature; }
		}

		public State State
		{
			get { return state; }
		}

		#endregion

		#region Methods

		/// <summary>
		/// Opens the link and identifies the programmer; a secured one gets the password.
		/// </summary>
		public Status Connect(PasswordRequest passwordRequest)
		{
			if (!communicationInterface.IsOpen)
				communicationInterface.Open();
			byte[] answer;
			Status status = Request(Identify, new byte[0], out answer);
			if (status == Status.OK && answer.Length < 3)
				status = Status.FrameError;
			if (status == Status.OK)
			{
				signature = new Signature(answer[0]);
				state = (State)answer[1];
				if (answer[2] != 0)
				{
					string password = passwordRequest();
					status = password == null ? Status.TerminatedByUser : Request(Password, Encoding.ASCII.GetBytes(password), out answer);
				}
			}
			if (status != Status.OK)
			{
				communicationInterface.Close();
				return status;
			}
			isConnected = true;
			return Status.OK;
		}

		public void Disconnect()
		{
			communicationInterface.Close();
			isConnected = false;
		}

		/// <summary>
		/// Reads the headers of the programmer's slots into the collection.
		/// </summary>
		public Status ReadFiles(DeviceFileCollection files)
		{
			for (int slot = 0; slot < files.Length; slot++)
			{
				byte[] answer;
				Status status = ConnectedRequest(Header, new byte[] { (byte)slot }, out answer);
				if (status != Status.OK)
					return status;
				byte[] file = new byte[files[slot].Size];
				Array.Copy(answer, file, Math.Min(answer.Length, DeviceFile.HeaderSize));
				Array.Copy(DeviceFile.EmptyMemoryImage, 0, file, DeviceFile.HeaderSize, DeviceFile.MemorySize);
				if (!files[slot].SetArray(file))
					return Status.FrameError;
			}
			return Status.OK;
		}

		/// <summary>
		/// Reads a whole slot into the file.
		/// </summary>
		public Status ReadFile(int slot, DeviceFile file)
		{
			byte[] answer;
			Status status = ConnectedRequest(ReadSlot, new byte[] { (byte)slot }, out answer);
			if (status == Status.OK && !file.SetArray(answer))
				status = Status.FrameError;
			return status;
		}

		public Status WriteFile(int slot, DeviceFile file)
		{
			byte[] array = file.GetArray();
			byte[] data = new byte[array.Length + 1];
			data[0] = (byte)slot;
			Array.Copy(array, 0, data, 1, array.Length);
			byte[] answer;
			return ConnectedRequest(WriteSlot, data, out answer);
		}

		private Status ConnectedRequest(byte command, byte[] data, out byte[] answer)
		{
			answer = null;
			return isConnected ? Request(command, data, out answer) : Status.NotConnected;
		}

		/// <summary>
		/// Sends a request and reads its answer; the answer's data follow its result.
		/// </summary>
		private Status Request(byte command, byte[] data, out byte[] answer)
		{
			answer = null;
			Status status = communicationInterface.Transmit(BuildFrame(command, data));
			if (status != Status.OK)
				return status;
			byte answerCommand;
			byte[] answerData;
			status = ReadFrame(communicationInterface, out answerCommand, out answerData);
			if (status != Status.OK)
				return status;
			if (answerCommand != command || answerData.Length == 0)
				return Status.FrameError;
			switch (answerData[0])
			{
				case 0:
					answer = new byte[answerData.Length - 1];
					Array.Copy(answerData, 1, answer, 0, answer.Length);
					return Status.OK;
				case 1:
					return Status.Secured;
				default:
					return Status.FrameError;
			}
		}

		public static byte[] BuildFrame(byte command, byte[] data)
		{
			byte[] frame = new byte[data.Length + 6];
			frame[0] = STX;
			frame[1] = command;
			frame[2] = (byte)data.Length;
			frame[3] = (byte)(data.Length >> 8);
			Array.Copy(data, 0, frame, 4, data.Length);
			ushort crc = Crc(frame, 1, data.Length + 3);
			frame[frame.Length - 2] = (byte)crc;
			frame[frame.Length - 1] = (byte)(crc >> 8);
			return frame;
		}

		/// <summary>
		/// Reads one frame from the link.
		/// </summary>
		public static Status ReadFrame(ICommunicationInterface link, out byte command, out byte[] data)
		{
			command = 0;
			data = null;
			byte[] head = new byte[4];
			Status status = link.Receive(head);
			if (status != Status.OK)
				return status;
			int length = head[2] | head[3] << 8;
			if (head[0] != STX || length > MaximumLength)
				return Status.FrameError;
			byte[] rest = new byte[length + 2];
			status = link.Receive(rest);
			if (status != Status.OK)
				return status;
			byte[] frame = new byte[length + 6];
			Array.Copy(head, frame, 4);
			Array.Copy(rest, 0, frame, 4, rest.Length);
			ushort crc = Crc(frame, 1, length + 3);
			if ((byte)crc != frame[frame.Length - 2] || (byte)(crc >> 8) != frame[frame.Length - 1])
				return Status.CRCError;
			command = head[1];
			data = new byte[length];
			Array.Copy(rest, data, length);
			return Status.OK;
		}

		/// <summary>
		/// CRC-16/CCITT of count bytes from offset.
		/// </summary>
		private static ushort Crc(byte[] buffer, int offset, int count)
		{
			ushort crc = 0xFFFF;
			for (int i = offset; i < offset + count; i++)
			{
				crc ^= (ushort)(buffer[i] << 8);
				for (int bit = 0; bit < 8; bit++)
					crc = (crc & 0x8000) != 0 ? (ushort)(crc << 1 ^ 0x1021) : (ushort)(crc << 1);
			}
			return crc;
		}

		#endregion
	}
}
