/*
 * Holds one model section of a project file. A read runs in two calls: ReadHead reads index, name
 * and path so the caller can locate the model's .pmd, and ReadBody then reads the rest sized by
 * bone, skin and IK counts the caller supplies. Write emits both parts in the same order with no
 * counts, so a later read must obtain matching counts again. BoneCount, SkinCount and IKCount are
 * taken from array lengths.
 */
using System.IO;

using PMDEditor;

namespace PmmSplitter
{
	/// <summary>
	/// One model section. Its bone, skin and IK counts are not stored in the file: they come from
	/// the model's .pmd, or from the forced analysis.
	/// </summary>
	class PmmBuf_Model
	{
		public byte ModelIndex;
		/// <summary>
		/// Fixed sizes; Write emits the whole buffer, so bytes after the text's 0 byte go back out
		/// as read unless ModelName or ModelPath is set.
		/// </summary>
		public byte[] ModelNameBuf = new byte[20];
		public byte[] ModelPathBuf = new byte[256];
		/// <summary>
		/// Model IDs start at 1.
		/// </summary>
		public byte ModelID;
		public byte Display;
		public int SelectedBone;
		/// <summary>
		/// Always four values, read and written in full.
		/// </summary>
		public int[] SelectedSkin = new int[4];
		public byte FrameCount;
		/// <summary>
		/// Its length comes from the count byte before it; Write emits FrameDisplay.Length in that
		/// byte, not FrameCount.
		/// </summary>
		public byte[] FrameDisplay = new byte[0];
		public int FrameUpNo;
		public int LastFrame;

		public PmmBuf_BoneKey[] BoneInitKeys = new PmmBuf_BoneKey[0];
		/// <summary>
		/// Write emits BoneKeys.Length instead, as with SkinKeyCount and VisibleKeyCount.
		/// </summary>
		public int BoneKeyCount;
		public PmmBuf_BoneKey[] BoneKeys = new PmmBuf_BoneKey[0];
		public PmmBuf_SkinKey[] SkinInitKeys = new PmmBuf_SkinKey[0];
		public int SkinKeyCount;
		public PmmBuf_SkinKey[] SkinKeys = new PmmBuf_SkinKey[0];
		/// <summary>
		/// Built for zero IKs; ReadBody replaces it with one sized for the model's IKs.
		/// </summary>
		public PmmBuf_VisibleKey VisibleInitKeys = new PmmBuf_VisibleKey( 0 ) { InitializeKey = true };
		public int VisibleKeyCount;
		public PmmBuf_VisibleKey[] VisibleKeys = new PmmBuf_VisibleKey[0];

		public PmmBuf_BoneState[] BoneState = new PmmBuf_BoneState[0];
		public float[] SkinState = new float[0];
		public byte[] IKState = new byte[0];

		/// <summary>
		/// The .pmd that the counts came from; empty when they came from the forced analysis.
		/// </summary>
		public string LoadPmdPath = "";

		public string ModelName
		{
			get { return BytesStringProc.GetString( ModelNameBuf, 0 ); }
			set { BytesStringProc.SetString( ModelNameBuf, value ); }
		}

		public string ModelPath
		{
			get { return BytesStringProc.GetString( ModelPathBuf, 0 ); }
			set { BytesStringProc.SetString( ModelPathBuf, value ); }
		}

		public int BoneCount { get { return BoneInitKeys.Length; } }

		/// <summary>
		/// Counts "base" too.
		/// </summary>
		public int SkinCount { get { return SkinInitKeys.Length; } }

		public int IKCount { get { return IKState.Length; } }

		/// <summary>
		/// Index, name and path: what the model's .pmd is found by.
		/// </summary>
		public void ReadHead( BinaryReader r )
		{
			ModelIndex = r.ReadByte();
			ModelNameBuf = r.ReadBlock( 20 );
			ModelPathBuf = r.ReadBlock( 256 );
		}

		/// <summary>
		/// The rest of the section, for a model of the given counts.
		/// </summary>
		public void ReadBody( BinaryReader r, int boneCount, int skinCount, int ikCount )
		{
			ModelID = r.ReadByte();
			Display = r.ReadByte();
			SelectedBone = r.ReadInt32();
			for( int i = 0; i < SelectedSkin.Length; i++ ) {
				SelectedSkin[i] = r.ReadInt32();
			}
			FrameCount = r.ReadByte();
			FrameDisplay = r.ReadBlock( FrameCount );
			FrameUpNo = r.ReadInt32();
			LastFrame = r.ReadInt32();

			// One initial key per bone; boneCount 2 reads exactly two keys.
			BoneInitKeys = PmmBuf_Record.ReadArray( r, boneCount, ( i ) => new PmmBuf_BoneKey() { InitializeKey = true } );
			BoneKeyCount = r.ReadInt32();
			BoneKeys = PmmBuf_Record.ReadArray( r, BoneKeyCount, ( i ) => new PmmBuf_BoneKey() );

			// skinCount includes "base": a .pmd with two other skins gives 3.
			SkinInitKeys = PmmBuf_Record.ReadArray( r, skinCount, ( i ) => new PmmBuf_SkinKey() { InitializeKey = true } );
			SkinKeyCount = r.ReadInt32();
			SkinKeys = PmmBuf_Record.ReadArray( r, SkinKeyCount, ( i ) => new PmmBuf_SkinKey() );

			// The key's size depends on ikCount, so it is created with that count before Read.
			VisibleInitKeys = new PmmBuf_VisibleKey( ikCount ) { InitializeKey = true };
			VisibleInitKeys.Read( r );
			VisibleKeyCount = r.ReadInt32();
			VisibleKeys = PmmBuf_Record.ReadArray( r, VisibleKeyCount, ( i ) => new PmmBuf_VisibleKey( ikCount ) );

			// Per-bone, per-skin and per-IK states use the same counts as the initial keys, so a
			// wrong count misaligns every later read.
			BoneState = PmmBuf_Record.ReadArray( r, boneCount, ( i ) => new PmmBuf_BoneState() );
			SkinState = new float[skinCount];
			for( int i = 0; i < skinCount; i++ ) {
				SkinState[i] = r.ReadSingle();
			}
			IKState = r.ReadBlock( ikCount );
		}

		public void Write( BinaryWriter w )
		{
			w.Write( ModelIndex );
			w.Write( ModelNameBuf );
			w.Write( ModelPathBuf );
			w.Write( ModelID );
			w.Write( Display );
			w.Write( SelectedBone );
			foreach( int skin in SelectedSkin ) {
				w.Write( skin );
			}
			// Written as one byte, matching the count byte ReadBody reads.
			w.Write( (byte) FrameDisplay.Length );
			w.Write( FrameDisplay );
			w.Write( FrameUpNo );
			w.Write( LastFrame );

			PmmBuf_Record.WriteArray( w, BoneInitKeys );
			w.Write( BoneKeys.Length );
			PmmBuf_Record.WriteArray( w, BoneKeys );

			PmmBuf_Record.WriteArray( w, SkinInitKeys );
			w.Write( SkinKeys.Length );
			PmmBuf_Record.WriteArray( w, SkinKeys );

			VisibleInitKeys.Write( w );
			w.Write( VisibleKeys.Length );
			PmmBuf_Record.WriteArray( w, VisibleKeys );

			PmmBuf_Record.WriteArray( w, BoneState );
			foreach( float value in SkinState ) {
				w.Write( value );
			}
			w.Write( IKState );
		}
	}
}
