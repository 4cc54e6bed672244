/*
 * Exercises PmmBuf reading and writing of the .pmm projects TestFiles builds, and the PmmBufProc
 * conversion of a loaded project to .vmd motion. Reading sets a flag for each section it finishes,
 * so the tests check which flags are left after files that end early, are not projects, or name
 * models that cannot be found. Round trips compare ToBytes with the file on disk. The .vmd checks
 * follow each track's before/after chain from its initial key, so keys come out in time order.
 * NonModelManager's settings are static, so the test that changes them restores None in a finally
 * block.
 */
using System;
using System.IO;
using System.Linq;

using PMDEditor;
using Xunit;

namespace PmmSplitter.Tests
{
	public class PmmBufTests
	{
		static PmmBuf Read( string pmmPath )
		{
			PmmBuf buf = new PmmBuf();
			buf.FromFile( pmmPath );
			return buf;
		}

		[Fact]
		public void LaterSections_AreReadWhileTheyFitAndTheRestIsKept()
		{
			TestFiles.WriteProject( out string pmmPath, 12 );
			// three bytes, where the model edge section needs eight
			File.AppendAllText( pmmPath, "abc" );

			PmmBuf buf = Read( pmmPath );

			Assert.True( buf.Flags.Ap1_DrawOrder && buf.Flags.Ap2_EdgeOld );
			Assert.False( buf.Flags.Ap3_ModelEdge || buf.Flags.Ap4_Physics || buf.Flags.Ap5_SelfShadow );
			// The four draw-order bytes split into one flag per model, then one per accessory.
			Assert.Equal( new byte[] { 1, 0 }, buf.AdditionFlags_Model );
			Assert.Equal( new byte[] { 0, 1 }, buf.AdditionFlags_Acs );
			// The three bytes stay as rest data, set Ap_Others and are written back unchanged, so
			// the round trip matches.
			Assert.Equal( 3, buf.RestBuffer.Length );
			Assert.True( buf.Flags.Ap_Others );
			Assert.Equal( File.ReadAllBytes( pmmPath ), buf.ToBytes() );
		}

		[Fact]
		public void CutShortFile_StopsAndSetsOnlyTheFlagsOfTheSectionsRead()
		{
			TestFiles.WriteProject( out string pmmPath );
			// upToLight is the length of a project cut after the light section; 300 more bytes
			// pass the 206-byte accessory header and end inside the first accessory's 100-byte
			// name.
			int upToLight = TestFiles.Pmm( "", "", 4 ).Length;
			File.WriteAllBytes( pmmPath, File.ReadAllBytes( pmmPath ).Take( upToLight + 300 ).ToArray() );

			PmmBuf buf = new PmmBuf();
			// The buffer keeps what it read before the throw, and the asserts below inspect it.
			Assert.ThrowsAny<Exception>( () => buf.FromFile( pmmPath ) );

			Assert.True( buf.Flags.Header && buf.Flags.Model && buf.Flags.Camera && buf.Flags.Light );
			Assert.False( buf.Flags.Acs || buf.Flags.FrameWindow || buf.Flags.DefaultOK );
			Assert.Equal( 2, buf.Models.Length );
			Assert.Empty( buf.Acses );
		}

		[Fact]
		public void NotAPmm_ThrowsWithNoFlagSet()
		{
			string dir = TestFiles.WriteProject( out string pmmPath );

			PmmBuf buf = new PmmBuf();
			// A .pmd fails the header check, so not even the header flag is set.
			Assert.ThrowsAny<Exception>( () => buf.FromFile( Path.Combine( dir, "a.pmd" ) ) );

			Assert.False( buf.Flags.Header );
		}

		[Fact]
		public void MissingPmd_WithNoChoiceMade_StopsAfterTheHeader()
		{
			string dir = TestFiles.NewFolder();
			string pmmPath = Path.Combine( dir, "test.pmm" );
			// Neither stored path exists, and the folder given as the models folder holds only the
			// project.
			File.WriteAllBytes( pmmPath, TestFiles.Pmm( @"C:\MMD\UserFile\Model\a.pmd", @"C:\MMD\UserFile\Model\b.pmd" ) );
			NonModelManager.SelectType = NonModelManager.SelectTypeKind.None;

			PmmBuf buf = new PmmBuf();
			buf.SetSystemModelsFolder( dir );
			Assert.ThrowsAny<Exception>( () => buf.FromFile( pmmPath ) );

			Assert.True( buf.Flags.Header );
			Assert.False( buf.Flags.Model );
		}

		[Fact]
		public void ForcedAnalysis_FindsTheCountsAndSavesTheSameBytes()
		{
			TestFiles.WriteProject( out string pmmPath );
			NonModelManager.SelectType = NonModelManager.SelectTypeKind.Verify;
			NonModelManager.Verify_MaxBoneCount = 4;
			NonModelManager.Verify_MaxSkinCount = 6;
			NonModelManager.Verify_MaxIKCount = 4;
			try {
				PmmBuf buf = new PmmBuf();
				// The expected 2, 3 and 2 are the bones, the skins including base, and the IKs
				// that TestFiles.Model writes for each model.
				buf.ForcedVerify = true;
				buf.FromFile( pmmPath );

				foreach( PmmBuf_Model model in buf.Models ) {
					Assert.Equal( new[] { 2, 3, 2 }, new[] { model.BoneCount, model.SkinCount, model.IKCount } );
				}
				Assert.True( buf.Flags.DefaultOK );
				Assert.Equal( File.ReadAllBytes( pmmPath ), buf.ToBytes() );
			}
			finally {
				// SelectType is static, so it is reset even if an assert fails.
				NonModelManager.SelectType = NonModelManager.SelectTypeKind.None;
			}
		}

		[Fact]
		public void ModelVmd_HasThePmdNamesAndTheKeysInChainOrder()
		{
			TestFiles.WriteProject( out string pmmPath );
			PmmBuf_Model model = Read( pmmPath ).Models[0];

			Assert.True( PmmBufProc.TestModelBuf( model ) );
			// The name comes from the .pmd, モデルA, not the project's ModelA.
			Vmd vmd = PmmBufProc.CreateModelVmd( model );

			Assert.Equal( "モデルA", vmd.ModelName );
			// Bone 0 chains from its initial key to key 3 at frame 10, then key 2 at frame 20, so
			// the keys come out in frame order although they are stored the other way; bone 1 has
			// only its initial key.
			Assert.Equal( new[] { "センター:0", "センター:10", "センター:20", "頭:0" },
				vmd.MotionList.Select( m => m.Name + ":" + m.FrameIndex ) );
			Assert.Equal( new[] { "base:0", "あ:0", "あ:15", "い:0" },
				vmd.SkinList.Select( s => s.Name + ":" + s.FrameIndex ) );
			Assert.Equal( 2.0f, vmd.MotionList[2].Position.X );
			// The curve bytes 1, 2, 3, 4 are X0, X1, Y0, Y1, so P1 is (1, 3) and P2 is (2, 4).
			Assert.Equal( new[] { 1, 3, 2, 4 }, new[] { vmd.MotionList[0].IPL.MoveX.P1.X, vmd.MotionList[0].IPL.MoveX.P1.Y,
				vmd.MotionList[0].IPL.MoveX.P2.X, vmd.MotionList[0].IPL.MoveX.P2.Y } );
			Assert.Equal( 0.5f, vmd.SkinList[2].Value );
		}

		[Fact]
		public void ModelVmd_WithItsPmdGone_NamesBonesAndSkinsByNumber()
		{
			string dir = TestFiles.WriteProject( out string pmmPath );
			PmmBuf_Model model = Read( pmmPath ).Models[0];
			File.Delete( Path.Combine( dir, "a.pmd" ) );

			// Without a.pmd the check fails and names fall back to numbers; skin 0 still comes out
			// as base.
			Assert.False( PmmBufProc.TestModelBuf( model ) );
			Vmd vmd = PmmBufProc.CreateModelVmd( model );

			Assert.Equal( new[] { "ﾎﾞｰﾝ0", "ﾎﾞｰﾝ0", "ﾎﾞｰﾝ0", "ﾎﾞｰﾝ1" }, vmd.MotionList.Select( m => m.Name ) );
			Assert.Equal( new[] { "base", "表情0", "表情0", "表情1" }, vmd.SkinList.Select( s => s.Name ) );
		}

		[Fact]
		public void CameraLightVmd_HasBothTracksInChainOrder()
		{
			TestFiles.WriteProject( out string pmmPath );

			Vmd vmd = PmmBufProc.CreateCameraLightVmd( Read( pmmPath ) );

			Assert.Equal( "カメラ・照明", vmd.ModelName );
			Assert.Equal( new[] { 0, 20, 40 }, vmd.CameraList.Select( c => c.FrameIndex ) );
			Assert.Equal( 30, vmd.CameraList[1].Angle );
			// MoveZ is curve 2, bytes 21 to 24, read as P1 (21, 23) and P2 (22, 24).
			Assert.Equal( new[] { 21, 23, 22, 24 }, new[] { vmd.CameraList[0].IPL.MoveZ.P1.X, vmd.CameraList[0].IPL.MoveZ.P1.Y,
				vmd.CameraList[0].IPL.MoveZ.P2.X, vmd.CameraList[0].IPL.MoveZ.P2.Y } );
			Assert.Equal( new[] { 0, 50 }, vmd.LightList.Select( l => l.FrameIndex ) );
			Assert.Equal( 0.25f, vmd.LightList[1].Color.Blue );
			// Header 30, name 20, empty bone and skin counts, camera count plus three 61-byte
			// keys, light count plus two 28-byte keys, and a trailing zero count.
			Assert.Equal( 30 + 20 + 4 + 4 + 4 + 3 * 61 + 4 + 2 * 28 + 4, vmd.ToBytes().Length );
		}
	}
}
