using System;
using System.IO;
using System.Text;

using Xunit;

// The form and NonModelManager are shared state: the tests run one at a time.
[assembly: CollectionBehavior( DisableTestParallelization = true )]

namespace PmmSplitter.Tests
{
	/// <summary>
	/// Writes small .pmd and .pmm files to the layouts in PMM-LAYOUT.md.
	/// </summary>
	static class TestFiles
	{
		static readonly Encoding SJis = Encoding.GetEncoding( "shift_jis" );

		public static readonly string[] Bones = { "センター", "頭" };
		/// <summary>
		/// The skins other than "base".
		/// </summary>
		public static readonly string[] Skins = { "あ", "い" };
		public const int IKCount = 2;

		public static string NewFolder()
		{
			string dir = Path.Combine( Path.GetTempPath(), "pmmtest_" + Guid.NewGuid().ToString( "N" ) );
			Directory.CreateDirectory( dir );
			return dir;
		}

		public static byte[] Text( string text, int size )
		{
			byte[] buf = new byte[size];
			byte[] bytes = SJis.GetBytes( text );
			Array.Copy( bytes, buf, Math.Min( bytes.Length, size ) );
			return buf;
		}

		static byte[] Pattern( int size, int seed )
		{
			byte[] buf = new byte[size];
			for( int i = 0; i < size; i++ ) {
				buf[i] = (byte) ( seed + i );
			}
			return buf;
		}

		static byte[] Build( Action<BinaryWriter> write )
		{
			MemoryStream ms = new MemoryStream();
			write( new BinaryWriter( ms ) );
			return ms.ToArray();
		}

		static void Floats( BinaryWriter w, params float[] values )
		{
			foreach( float value in values ) {
				w.Write( value );
			}
		}

		/// <summary>
		/// Three vertices, a face, a material, the bones, two IKs, "base" and then the skins.
		/// </summary>
		public static byte[] Pmd( string modelName )
		{
			return Build( w => {
				w.Write( Encoding.ASCII.GetBytes( "Pmd" ) );
				w.Write( 1.0f );
				w.Write( Text( modelName, 20 ) );
				w.Write( Text( "comment", 256 ) );
				w.Write( 3u ); w.Write( Pattern( 3 * 38, 1 ) );
				w.Write( 3u ); w.Write( Pattern( 3 * 2, 2 ) );
				w.Write( 1u ); w.Write( Pattern( 70, 3 ) );

				w.Write( (ushort) Bones.Length );
				foreach( string bone in Bones ) {
					w.Write( Text( bone, 20 ) );
					w.Write( Pattern( 19, 4 ) );
				}

				w.Write( (ushort) IKCount );
				for( int i = 1; i <= IKCount; i++ ) {
					w.Write( (ushort) 0 ); w.Write( (ushort) 1 );
					w.Write( (byte) i );
					w.Write( (ushort) 15 ); w.Write( 0.5f );
					w.Write( Pattern( 2 * i, 5 ) );
				}

				w.Write( (ushort) ( Skins.Length + 1 ) );
				w.Write( Text( "base", 20 ) ); w.Write( 2u ); w.Write( (byte) 0 ); w.Write( Pattern( 2 * 16, 6 ) );
				foreach( string skin in Skins ) {
					w.Write( Text( skin, 20 ) ); w.Write( 1u ); w.Write( (byte) 1 ); w.Write( Pattern( 16, 7 ) );
				}
				w.Write( Pattern( 10, 8 ) );
			} );
		}

		/// <summary>
		/// A project of two models (IDs 1 and 2, stored paths given) and two accessories, with the
		/// first "sections" sections in file order: 1 header ... 10 view info, 11..15 the later
		/// sections, 16 three bytes left over.
		/// </summary>
		public static byte[] Pmm( string pmdPathA, string pmdPathB, int sections = 16 )
		{
			return Build( w => {
				w.Write( Text( "Polygon Movie maker 0001", 30 ) );
				w.Write( 512 ); w.Write( 288 ); w.Write( 256 ); w.Write( 30.0f );
				w.Write( Pattern( 6, 9 ) );
				w.Write( (byte) 0 );
				w.Write( (byte) 2 );
				w.Write( Text( "窓A", 20 ) ); w.Write( Text( "窓B", 20 ) );
				if( sections < 2 ) { return; }

				Model( w, 0, "ModelA", pmdPathA );
				Model( w, 1, "ModelB", pmdPathB );
				if( sections < 3 ) { return; }

				// camera: the chain runs init -> key 2 (frame 20) -> key 1 (frame 40)
				CameraKey( w, -1, 0, 0, 2 );
				w.Write( 2 );
				CameraKey( w, 1, 40, 2, 0 );
				CameraKey( w, 2, 20, 0, 1 );
				w.Write( Pattern( 37, 10 ) );
				if( sections < 4 ) { return; }

				w.Write( 0 ); w.Write( 0 ); w.Write( 1 ); Floats( w, 0.6f, 0.6f, 0.6f, -0.5f, -1.0f, 0.5f ); w.Write( (byte) 0 );
				w.Write( 1 );
				w.Write( 1 ); w.Write( 50 ); w.Write( 0 ); w.Write( 0 ); Floats( w, 1.0f, 0.5f, 0.25f, 0.0f, -1.0f, 0.0f ); w.Write( (byte) 1 );
				w.Write( Pattern( 24, 11 ) );
				if( sections < 5 ) { return; }

				w.Write( Pattern( 5, 12 ) );
				w.Write( (byte) 2 );
				w.Write( Text( "登録A", 100 ) ); w.Write( Text( "登録B", 100 ) );
				for( int i = 0; i < 2; i++ ) {
					w.Write( (byte) i );
					w.Write( Text( "Acs" + i, 100 ) );
					w.Write( Text( "C:\\acs\\acs" + i + ".x", 256 ) );
					w.Write( (byte) i );
					w.Write( Pattern( 51, 13 + i ) );
					w.Write( 1 );
					w.Write( Pattern( 55, 15 + i ) );
					w.Write( Pattern( 38, 17 + i ) );
				}
				if( sections < 6 ) { return; }

				w.Write( Pattern( 28, 19 ) );
				if( sections < 7 ) { return; }
				w.Write( (byte) 1 ); w.Write( Text( "C:\\music\\song.wav", 256 ) );
				if( sections < 8 ) { return; }
				Floats( w, 1.0f, 2.0f, 3.0f ); w.Write( Text( "C:\\movie\\clip.avi", 256 ) ); w.Write( 1 );
				if( sections < 9 ) { return; }
				Floats( w, 4.0f, 5.0f, 6.0f ); w.Write( Text( "C:\\bg\\back.bmp", 256 ) ); w.Write( (byte) 1 );
				if( sections < 10 ) { return; }
				w.Write( Pattern( 11, 20 ) );
				if( sections < 11 ) { return; }

				w.Write( new byte[] { 1, 0, 0, 1 } );
				if( sections < 12 ) { return; }
				w.Write( 1.0f );
				if( sections < 13 ) { return; }
				Floats( w, 1.5f, 2.5f );
				if( sections < 14 ) { return; }
				w.Write( (byte) 2 );
				if( sections < 15 ) { return; }
				w.Write( new byte[] { 1, 0 } );
				if( sections < 16 ) { return; }
				w.Write( new byte[] { 9, 8, 7 } );
			} );
		}

		/// <summary>
		/// 2 bones, 3 skins ("base" first), 2 IKs. The bone chain of bone 0 runs init -> key 3
		/// (frame 10) -> key 2 (frame 20), stored the other way round.
		/// </summary>
		static void Model( BinaryWriter w, int index, string name, string path )
		{
			w.Write( (byte) index );
			byte[] nameBuf = Text( name, 20 );
			nameBuf[19] = 0xFD;
			w.Write( nameBuf );
			w.Write( Text( path, 256 ) );
			w.Write( (byte) ( index + 1 ) );
			w.Write( (byte) 1 );
			w.Write( 0 );
			w.Write( 0 ); w.Write( 1 ); w.Write( 2 ); w.Write( 0 );
			w.Write( (byte) 2 ); w.Write( new byte[] { 1, 0 } );
			w.Write( 0 );
			w.Write( 100 );

			BoneKey( w, -1, 0, 0, 3, 0.0f );
			BoneKey( w, -1, 0, 0, 0, 1.0f );
			w.Write( 2 );
			BoneKey( w, 2, 20, 3, 0, 2.0f );
			BoneKey( w, 3, 10, 0, 2, 3.0f );

			for( int i = 0; i < 3; i++ ) {
				w.Write( 0 ); w.Write( 0 ); w.Write( i == 1 ? 3 : 0 ); w.Write( 0.0f ); w.Write( (byte) 0 );
			}
			w.Write( 1 );
			w.Write( 3 ); w.Write( 15 ); w.Write( 1 ); w.Write( 0 ); w.Write( 0.5f ); w.Write( (byte) 1 );

			w.Write( 0 ); w.Write( 0 ); w.Write( 0 ); w.Write( new byte[] { 1, 1, 1, 0 } );
			w.Write( 1 );
			w.Write( 1 ); w.Write( 30 ); w.Write( 0 ); w.Write( 0 ); w.Write( new byte[] { 0, 1, 0, 0 } );

			for( int i = 0; i < 2; i++ ) {
				Floats( w, 1.0f, 2.0f, 3.0f, 0.1f, 0.2f, 0.3f, 0.9f, 7.5f );
				w.Write( (byte) 1 ); w.Write( (byte) 0 );
			}
			Floats( w, 0.0f, 0.25f, 0.5f );
			w.Write( new byte[] { 1, 0 } );
		}

		/// <summary>
		/// A bone key (an initial key when dataIndex is -1) whose curves are X (1,2,3,4),
		/// Y (11..14), Z (21..24), R (31..34) as X0, X1, Y0, Y1.
		/// </summary>
		static void BoneKey( BinaryWriter w, int dataIndex, int frame, int before, int after, float x )
		{
			if( 0 <= dataIndex ) { w.Write( dataIndex ); }
			w.Write( frame ); w.Write( before ); w.Write( after );
			for( int c = 0; c < 4; c++ ) {
				w.Write( new byte[] { (byte) ( 10 * c + 1 ), (byte) ( 10 * c + 2 ), (byte) ( 10 * c + 3 ), (byte) ( 10 * c + 4 ) } );
			}
			Floats( w, x, 0.5f, -0.5f, 0.0f, 0.0f, 0.0f, 1.0f );
			w.Write( (byte) 0 );
		}

		/// <summary>
		/// A camera key whose six curves are c*10 + (1,2,3,4) as X0, X1, Y0, Y1.
		/// </summary>
		static void CameraKey( BinaryWriter w, int dataIndex, int frame, int before, int after )
		{
			if( 0 <= dataIndex ) { w.Write( dataIndex ); }
			w.Write( frame ); w.Write( before ); w.Write( after );
			Floats( w, -45.0f, 0.0f, 10.0f, (float) frame, 0.1f, 0.2f, 0.3f );
			for( int c = 0; c < 6; c++ ) {
				w.Write( new byte[] { (byte) ( 10 * c + 1 ), (byte) ( 10 * c + 2 ), (byte) ( 10 * c + 3 ), (byte) ( 10 * c + 4 ) } );
			}
			w.Write( (byte) 0 );
			w.Write( 30 );
			w.Write( (byte) 0 );
		}

		/// <summary>
		/// A folder holding a.pmd, b.pmd and test.pmm, whose models are stored with those paths.
		/// </summary>
		public static string WriteProject( out string pmmPath, int sections = 16 )
		{
			string dir = NewFolder();
			File.WriteAllBytes( Path.Combine( dir, "a.pmd" ), Pmd( "モデルA" ) );
			File.WriteAllBytes( Path.Combine( dir, "b.pmd" ), Pmd( "モデルB" ) );
			pmmPath = Path.Combine( dir, "test.pmm" );
			File.WriteAllBytes( pmmPath, Pmm( Path.Combine( dir, "a.pmd" ), Path.Combine( dir, "b.pmd" ), sections ) );
			return dir;
		}
	}
}
