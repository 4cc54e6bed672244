/*
 * Reads and writes one accessory record field by field in the same order, so Write gives back the
 * bytes Read took. The name and path are fixed-size text buffers, and the key frames are held as
 * one raw block sized from the key count.
 */
using System.IO;

using PMDEditor;

namespace PmmSplitter
{
	/// <summary>
	/// One accessory. Its keys and state are only carried, never read for meaning.
	/// </summary>
	class PmmBuf_Acs : PmmBuf_Record
	{
		public byte AcsIndex;
		/// <summary>
		/// Accessory IDs start at 0.
		/// </summary>
		public byte AcsID;
		public int AcsKeyCount;

		PmmBuf_BufText m_name = new PmmBuf_BufText( 100 );
		PmmBuf_BufText m_path = new PmmBuf_BufText( 256 );
		byte[] m_initKey = new byte[51];
		byte[] m_keys = new byte[0];
		byte[] m_state = new byte[38];

		public string AcsName
		{
			get { return m_name.Name; }
			set { m_name.Name = value; }
		}

		public string AcsPath
		{
			get { return m_path.Name; }
			set { m_path.Name = value; }
		}

		public override void Read( BinaryReader r )
		{
			AcsIndex = r.ReadByte();
			m_name.Read( r );
			m_path.Read( r );
			AcsID = r.ReadByte();
			m_initKey = r.ReadBlock( m_initKey.Length );
			AcsKeyCount = r.ReadInt32();
			// Each key is 55 bytes, so 3 keys take 165; checked makes a count too large for int
			// throw instead of wrapping. Write puts out AcsKeyCount and m_keys as they are, so the
			// two must agree.
			m_keys = r.ReadBlock( checked( AcsKeyCount * 55 ) );
			m_state = r.ReadBlock( m_state.Length );
		}

		public override void Write( BinaryWriter w )
		{
			w.Write( AcsIndex );
			m_name.Write( w );
			m_path.Write( w );
			w.Write( AcsID );
			w.Write( m_initKey );
			w.Write( AcsKeyCount );
			w.Write( m_keys );
			w.Write( m_state );
		}
	}
}
