using System.IO;

using PMDEditor;

namespace PmmSplitter
{
	/// <summary>
	/// A record of the .pmm layout, read from and written to a stream; FromBytes and ToBytes go
	/// through Read and Write.
	/// </summary>
	abstract class PmmBuf_Record : IBytesConvert2
	{
		public abstract void Read( BinaryReader r );
		public abstract void Write( BinaryWriter w );

		public int FromBytes( byte[] buf, int startIndex )
		{
			BinaryReader r = BinaryIO.Reader( buf, startIndex );
			Read( r );
			return (int) r.BaseStream.Position;
		}

		public byte[] ToBytes()
		{
			MemoryStream ms = new MemoryStream();
			Write( new BinaryWriter( ms ) );
			return ms.ToArray();
		}

		/// <summary>
		/// count records, each made by create( its index ) and then read.
		/// </summary>
		public static T[] ReadArray<T>( BinaryReader r, int count, Func<int, T> create ) where T : PmmBuf_Record
		{
			T[] records = new T[count];
			for( int i = 0; i < count; i++ ) {
				records[i] = create( i );
				records[i].Read( r );
			}
			return records;
		}

		public static void WriteArray( BinaryWriter w, PmmBuf_Record[] records )
		{
			foreach( PmmBuf_Record record in records ) {
				record.Write( w );
			}
		}
	}

	/// <summary>
	/// Shift-JIS text over a fixed-size buffer; the bytes after its end are kept as read.
	/// </summary>
	class PmmBuf_BufText : PmmBuf_Record
	{
		public byte[] Buffer;

		public PmmBuf_BufText( int size )
		{
			Buffer = new byte[size];
		}

		public string Name
		{
			get { return BytesStringProc.GetString( Buffer, 0 ); }
			set { BytesStringProc.SetString( Buffer, value ); }
		}

		public override void Read( BinaryReader r )
		{
			Buffer = r.ReadBlock( Buffer.Length );
		}

		public override void Write( BinaryWriter w )
		{
			w.Write( Buffer );
		}
	}

	/// <summary>
	/// One Bezier curve of a key: the points (X0, Y0) and (X1, Y1), each value 0..127.
	/// </summary>
	class PmmBuf_IPL : PmmBuf_Record
	{
		public byte X0;
		public byte X1;
		public byte Y0;
		public byte Y1;

		public override void Read( BinaryReader r )
		{
			X0 = r.ReadByte();
			X1 = r.ReadByte();
			Y0 = r.ReadByte();
			Y1 = r.ReadByte();
		}

		public override void Write( BinaryWriter w )
		{
			w.Write( X0 );
			w.Write( X1 );
			w.Write( Y0 );
			w.Write( Y1 );
		}
	}
}
