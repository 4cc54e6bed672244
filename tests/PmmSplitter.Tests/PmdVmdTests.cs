/*
 * Checks the .pmd reader and the .vmd writer against bytes built by TestFiles. The .pmd tests
 * write a generated model to a fresh folder and read it back, both intact and broken. The .vmd
 * test builds one key of each kind and serializes it with ToBytes. It then walks the result with a
 * BinaryReader field by field, so every offset is pinned, and ends by checking that no byte is
 * left over.
 */
using System.Drawing;
using System.IO;
using System.Linq;
using System.Text;

using PMDEditor;
using SlimDX;
using Xunit;

namespace PmmSplitter.Tests
{
	public class PmdVmdTests
	{
		/// <summary>
		/// Fixed-width names in both formats are Shift_JIS, so expected name bytes are encoded with
		/// this.
		/// </summary>
		static readonly Encoding SJis = Encoding.GetEncoding( "shift_jis" );

		[Fact]
		public void Pmd_IsReadForItsNameBonesSkinsAndIKs()
		{
			string path = Path.Combine( TestFiles.NewFolder(), "m.pmd" );
			File.WriteAllBytes( path, TestFiles.Pmd( "初音ミク" ) );

			MMD_Pmd pmd = new MMD_Pmd();
			pmd.FromFile( path );

			Assert.Equal( "初音ミク", pmd.Header.ModelName );
			Assert.Equal( TestFiles.Bones, pmd.BoneList.Select( b => b.Name ) );
			Assert.Equal( TestFiles.Skins, pmd.SkinList.Select( s => s.Name ) );
			Assert.Equal( TestFiles.IKCount, pmd.IKList.Count );
		}

		[Fact]
		public void Pmd_NotAPmdOrCutShort_Throws()
		{
			string dir = TestFiles.NewFolder();
			byte[] pmd = TestFiles.Pmd( "m" );
			byte[] notPmd = (byte[]) pmd.Clone();
			// Byte 2 is the last letter of the "Pmd" magic, so only the signature differs from a
			// valid file.
			notPmd[2] = (byte) 'x';
			File.WriteAllBytes( Path.Combine( dir, "x.pmd" ), notPmd );
			// The full model is 746 bytes; cutting at 700 ends inside the second skin record, so
			// the reader runs out of data partway through the skin list.
			File.WriteAllBytes( Path.Combine( dir, "short.pmd" ), pmd.Take( 700 ).ToArray() );

			Assert.ThrowsAny<System.Exception>( () => new MMD_Pmd().FromFile( Path.Combine( dir, "x.pmd" ) ) );
			Assert.ThrowsAny<System.Exception>( () => new MMD_Pmd().FromFile( Path.Combine( dir, "short.pmd" ) ) );
		}

		[Fact]
		public void Vmd_BytesFollowTheLayout()
		{
			Vmd vmd = new Vmd();
			vmd.ModelName = "初音ミク";

			VmdMotion motion = new VmdMotion();
			motion.Name = "左足ＩＫ先端の骨";
			motion.FrameIndex = 7;
			motion.Position = new Vector3() { X = 1, Y = 2, Z = 3 };
			VmdIplData[] curves = { motion.IPL.MoveX, motion.IPL.MoveY, motion.IPL.MoveZ, motion.IPL.Rotate };
			for( int i = 0; i < 4; i++ ) {
				curves[i].P1 = new Point( 10 + i, 20 + i );
				curves[i].P2 = new Point( 30 + i, 40 + i );
			}
			vmd.MotionList.Add( motion );
			vmd.SkinList.Add( new VmdSkin() { Name = "あ", FrameIndex = 3, Value = 0.5f } );

			VmdCamera camera = new VmdCamera() { FrameIndex = 9, Distance = -45, Angle = 30, Pers = 1 };
			VmdIplData[] cameraCurves = { camera.IPL.MoveX, camera.IPL.MoveY, camera.IPL.MoveZ, camera.IPL.Rotate, camera.IPL.Distance, camera.IPL.Angle };
			for( int i = 0; i < 6; i++ ) {
				cameraCurves[i].P1 = new Point( 10 + i, 20 + i );
				cameraCurves[i].P2 = new Point( 30 + i, 40 + i );
			}
			vmd.CameraList.Add( camera );
			vmd.LightList.Add( new VmdLight() { FrameIndex = 4, Color = new Color4( new Vector3() { X = 0.5f, Y = 0.25f, Z = 1 } ) } );

			byte[] b = vmd.ToBytes();
			BinaryReader r = new BinaryReader( new MemoryStream( b ) );

			Assert.Equal( TestFiles.Text( "Vocaloid Motion Data 0002", 30 ), r.ReadBytes( 30 ) );
			Assert.Equal( TestFiles.Text( "初音ミク", 20 ), r.ReadBytes( 20 ) );

			Assert.Equal( 1, r.ReadInt32() );
			// The name is eight full-width characters, 16 Shift_JIS bytes, so the 15-byte field
			// keeps the first 15 and splits the last character.
			Assert.Equal( SJis.GetBytes( motion.Name ).Take( 15 ), r.ReadBytes( 15 ) );
			Assert.Equal( 7, r.ReadInt32() );
			// Position 1, 2, 3, then the four rotation components, which were never set.
			Assert.Equal( new float[] { 1, 2, 3, 0, 0, 0, 0 }, Enumerable.Range( 0, 7 ).Select( i => r.ReadSingle() ) );
			// The 64 curve bytes are four 16-byte rows, each shifted one byte left of the previous
			// with zero fill: row 0 holds P1.X of the X, Y, Z and rotation curves, then their
			// P1.Y, P2.X and P2.Y; row 1 starts at 11 and ends in one zero.
			byte[] row = { 10, 11, 12, 13, 20, 21, 22, 23, 30, 31, 32, 33, 40, 41, 42, 43, 0, 0, 0 };
			for( int k = 0; k < 4; k++ ) {
				Assert.Equal( row.Skip( k ).Take( 16 ), r.ReadBytes( 16 ) );
			}

			Assert.Equal( 1, r.ReadInt32() );
			Assert.Equal( TestFiles.Text( "あ", 15 ), r.ReadBytes( 15 ) );
			Assert.Equal( 3, r.ReadInt32() );
			Assert.Equal( 0.5f, r.ReadSingle() );

			Assert.Equal( 1, r.ReadInt32() );
			Assert.Equal( 9, r.ReadInt32() );
			Assert.Equal( -45f, r.ReadSingle() );
			r.ReadBytes( 24 );
			// Camera curves are stored per curve as P1.X, P2.X, P1.Y, P2.Y, unlike the bone-key
			// rows; curve 0 gives 10, 30, 20, 40.
			for( int i = 0; i < 6; i++ ) {
				Assert.Equal( new byte[] { (byte) ( 10 + i ), (byte) ( 30 + i ), (byte) ( 20 + i ), (byte) ( 40 + i ) }, r.ReadBytes( 4 ) );
			}
			// Angle as an int, then a one-byte perspective switch, which makes a 61-byte camera
			// record.
			Assert.Equal( 30, r.ReadInt32() );
			Assert.Equal( 1, r.ReadByte() );

			Assert.Equal( 1, r.ReadInt32() );
			Assert.Equal( 4, r.ReadInt32() );
			Assert.Equal( new float[] { 0.5f, 0.25f, 1 }, Enumerable.Range( 0, 3 ).Select( i => r.ReadSingle() ) );
			r.ReadBytes( 12 );

			// A final zero count closes the data, and the position check proves nothing follows
			// it.
			Assert.Equal( 0, r.ReadInt32() );
			Assert.Equal( b.Length, r.BaseStream.Position );
		}
	}
}
