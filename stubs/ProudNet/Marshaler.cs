// Stand-in for ProudNet's Marshaler: the static readers and writers that generated proxies and stubs call;
// the project's own marshalers derive from it and add overloads for their structures.
namespace Nettention.Proud
{
	public class Marshaler
	{
		public static void Write(Message msg, string value) { msg.Write(value); }
		public static bool Read(Message msg, out string value) { return msg.Read(out value); }

		public static void Write(Message msg, byte value) { msg.Write(value); }
		public static bool Read(Message msg, out byte value) { return msg.Read(out value); }

		public static void Write(Message msg, long value) { msg.Write(value); }
		public static bool Read(Message msg, out long value) { return msg.Read(out value); }
	}
}
