using System;
using System.Collections.Generic;
using System.IO;
using System.Text;

namespace PMDEditor
{
	/// <summary>
	/// A .pmd model, read for what PmmSplitter needs: its name, bones, skins and IK count.
	/// </summary>
	class MMD_Pmd
	{
		public MMD_Header Header = new MMD_Header();
		public List<MMD_Bone> BoneList = new List<MMD_Bone>();
		/// <summary>
		/// The skins other than "base".
		/// </summary>
		public List<MMD_Skin> SkinList = new List<MMD_Skin>();
		public List<MMD_IK> IKList = new List<MMD_IK>();

		/// <summary>
		/// Reads the file; one that is not a .pmd throws.
		/// </summary>
		public void FromFile( string path )
		{
			byte[] buf = File.ReadAllBytes( path );
			if( Encoding.ASCII.GetString( buf, 0, Math.Min( 3, buf.Length ) ) != "Pmd" ) {
				throw new InvalidDataException( "not a pmd file: " + path );
			}

			using( BinaryReader r = new BinaryReader( new MemoryStream( buf ) ) ) {
				// "Pmd", then the f32 version
				Stream s = r.BaseStream;
				s.Position = 7;
				Header.ModelName = BytesStringProc.GetString( r.ReadBytes( 20 ), 0 );
				s.Seek( 256, SeekOrigin.Current );

				// vertices, face indices, materials
				s.Seek( r.ReadUInt32() * 38L, SeekOrigin.Current );
				s.Seek( r.ReadUInt32() * 2L, SeekOrigin.Current );
				s.Seek( r.ReadUInt32() * 70L, SeekOrigin.Current );

				for( int i = r.ReadUInt16(); 0 < i; i-- ) {
					MMD_Bone bone = new MMD_Bone();
					bone.Name = BytesStringProc.GetString( r.ReadBytes( 20 ), 0 );
					s.Seek( 19, SeekOrigin.Current );
					BoneList.Add( bone );
				}

				for( int i = r.ReadUInt16(); 0 < i; i-- ) {
					s.Seek( 4, SeekOrigin.Current );
					int chainLength = r.ReadByte();
					s.Seek( 6 + chainLength * 2, SeekOrigin.Current );
					IKList.Add( new MMD_IK() );
				}

				for( int i = r.ReadUInt16(); 0 < i; i-- ) {
					MMD_Skin skin = new MMD_Skin();
					skin.Name = BytesStringProc.GetString( r.ReadBytes( 20 ), 0 );
					uint vertexCount = r.ReadUInt32();
					byte type = r.ReadByte();
					s.Seek( vertexCount * 16L, SeekOrigin.Current );
					if( type != 0 ) {
						SkinList.Add( skin );
					}
				}
			}
		}
	}

	class MMD_Header
	{
		public string ModelName = "";
	}

	class MMD_Bone
	{
		public string Name = "";
	}

	class MMD_Skin
	{
		public string Name = "";
	}

	/// <summary>
	/// One entry of the model's IK list; only the list's count is used.
	/// </summary>
	class MMD_IK
	{
	}
}
