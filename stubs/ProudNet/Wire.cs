// Stand-in detail: the frames that NetClient and NetServer exchange over TCP on the loopback address.
// A frame is [int32 length][byte kind][body]; the body of an RMI frame is [byte encryptMode][byte compressMode][Message bytes].
using System;
using System.IO;
using System.Net.Sockets;

namespace Nettention.Proud
{
	internal enum FrameKind : byte
	{
		Hello = 1,		// client -> server: protocol version (16 bytes)
		Welcome = 2,	// server -> client: the client's HostID (int32)
		Reject = 3,		// server -> client: ErrorType (int32), then the connection closes
		Rmi = 4,		// either way: encryptMode, compressMode, message bytes
	}

	internal static class Wire
	{
		public const int MaxFrame = 64 * 1024 * 1024;

		public static void WriteFrame(NetworkStream stream, object writeLock, FrameKind kind, byte[] body)
		{
			byte[] frame = new byte[5 + body.Length];
			int len = 1 + body.Length;
			frame[0] = (byte)len;
			frame[1] = (byte)(len >> 8);
			frame[2] = (byte)(len >> 16);
			frame[3] = (byte)(len >> 24);
			frame[4] = (byte)kind;
			Buffer.BlockCopy(body, 0, frame, 5, body.Length);
			lock (writeLock)
			{
				stream.Write(frame, 0, frame.Length);
				stream.Flush();
			}
		}

		// Returns false at a clean end of stream.
		public static bool ReadFrame(NetworkStream stream, out FrameKind kind, out byte[] body)
		{
			kind = 0;
			body = null;
			byte[] head = new byte[4];
			if (!ReadExactly(stream, head, 4))
				return false;
			int len = head[0] | (head[1] << 8) | (head[2] << 16) | (head[3] << 24);
			if (len < 1 || len > MaxFrame)
				throw new IOException("bad frame length " + len);
			byte[] data = new byte[len];
			if (!ReadExactly(stream, data, len))
				throw new IOException("connection closed inside a frame");
			kind = (FrameKind)data[0];
			body = new byte[len - 1];
			Buffer.BlockCopy(data, 1, body, 0, len - 1);
			return true;
		}

		private static bool ReadExactly(NetworkStream stream, byte[] buffer, int count)
		{
			int got = 0;
			while (got < count)
			{
				int n = stream.Read(buffer, got, count - got);
				if (n <= 0)
				{
					if (got == 0)
						return false;
					throw new IOException("connection closed inside a frame");
				}
				got += n;
			}
			return true;
		}

		public static byte[] RmiBody(RmiContext ctx, Message msg)
		{
			byte[] data = msg.Data;
			byte[] body = new byte[2 + data.Length];
			body[0] = (byte)ctx.encryptMode;
			body[1] = (byte)ctx.compressMode;
			Buffer.BlockCopy(data, 0, body, 2, data.Length);
			return body;
		}

		public static void SplitRmiBody(byte[] body, out EncryptMode encryptMode, out CompressMode compressMode, out byte[] payload)
		{
			if (body.Length < 2)
				throw new IOException("RMI frame too short");
			encryptMode = (EncryptMode)body[0];
			compressMode = (CompressMode)body[1];
			payload = new byte[body.Length - 2];
			Buffer.BlockCopy(body, 2, payload, 0, payload.Length);
		}

		public static byte[] Int32Bytes(int value)
		{
			return new byte[] { (byte)value, (byte)(value >> 8), (byte)(value >> 16), (byte)(value >> 24) };
		}

		public static int ToInt32(byte[] b)
		{
			if (b.Length < 4)
				throw new IOException("frame too short");
			return b[0] | (b[1] << 8) | (b[2] << 16) | (b[3] << 24);
		}
	}
}
