using System.IO;

using SlimDX;

namespace PMDEditor
{
	/// <summary>
	/// Little-endian vectors and quaternions for the .pmm and .vmd layouts.
	/// </summary>
	static class BinaryIO
	{
		/// <summary>
		/// A reader over buf from startIndex; reading past the end throws.
		/// </summary>
		public static BinaryReader Reader( byte[] buf, int startIndex )
		{
			MemoryStream ms = new MemoryStream( buf, 0, buf.Length, false, true );
			ms.Position = startIndex;
			return new BinaryReader( ms );
		}

		/// <summary>
		/// count bytes; fewer left than that throws, where ReadBytes would return them.
		/// </summary>
		public static byte[] ReadBlock( this BinaryReader r, int count )
		{
			if( r.BaseStream.Length - r.BaseStream.Position < count ) {
				throw new EndOfStreamException();
			}
			return r.ReadBytes( count );
		}

		public static Vector3 ReadVector3( this BinaryReader r )
		{
			Vector3 v;
			v.X = r.ReadSingle();
			v.Y = r.ReadSingle();
			v.Z = r.ReadSingle();
			return v;
		}

		public static Quaternion ReadQuaternion( this BinaryReader r )
		{
			Quaternion q;
			q.X = r.ReadSingle();
			q.Y = r.ReadSingle();
			q.Z = r.ReadSingle();
			q.W = r.ReadSingle();
			return q;
		}

		public static void Write( this BinaryWriter w, Vector3 v )
		{
			w.Write( v.X );
			w.Write( v.Y );
			w.Write( v.Z );
		}

		public static void Write( this BinaryWriter w, Quaternion q )
		{
			w.Write( q.X );
			w.Write( q.Y );
			w.Write( q.Z );
			w.Write( q.W );
		}
	}
}
