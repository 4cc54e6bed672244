/*
 * Rebuilds model motion from a PmmBuf_Model as a Vmd, taking bone and skin names from the PMD file
 * at LoadPmdPath. Key chains are stored as linked records: one initial key per bone or skin comes
 * first, the stored keys follow, and AfterIndex points into that combined array. Each chain is
 * followed from its initial key, and the converted keys are appended bone by bone, then skin by
 * skin.
 */
using System.Collections.Generic;
using System.Linq;

using PMDEditor;
using SlimDX;

namespace PmmSplitter
{
	static partial class PmmBufProc
	{
		/// <summary>
		/// Returns true only when the PMD file loads and its bone count equals buf.BoneCount; any
		/// exception during the load gives false.
		/// </summary>
		public static bool TestModelBuf( PmmBuf_Model buf )
		{
			bool isTest = false;

			MMD_Pmd pmd = new MMD_Pmd();

			try {
				pmd.FromFile( buf.LoadPmdPath );
				if( pmd.BoneList.Count == buf.BoneCount )
					isTest = true;
			}
			catch {
			}

			return isTest;
		}

		public static Vmd CreateModelVmd( PmmBuf_Model buf )
		{
			//まずモデルデータの読み込み
			MMD_Pmd pmd = new MMD_Pmd();
			try {
				pmd.FromFile( buf.LoadPmdPath );
			}
			catch {
				// When the file can't be read, a placeholder model with one generated name per
				// bone and per skin lets the key conversion below still run.
				pmd = new MMD_Pmd();
				for( int i = 0; i < buf.BoneCount; i++ ) {
					MMD_Bone bone = new MMD_Bone();
					bone.Name = "ﾎﾞｰﾝ" + i.ToString();
					pmd.BoneList.Add( bone );
				}
				for( int i = 0; i < buf.SkinCount; i++ ) {
					MMD_Skin skin = new MMD_Skin();
					skin.Name = "表情" + i.ToString();
					pmd.SkinList.Add( skin );
				}
			}

			//ボーンキーセット
			string[] boneNames = GetBoneNames( pmd, buf.BoneCount );

			// Initial keys take slots 0 to BoneCount - 1 and stored keys follow; with BoneCount 3,
			// an AfterIndex of 5 picks buf.BoneKeys[2].
			PmmBuf_BoneKey[] boneKeySet = new PmmBuf_BoneKey[buf.BoneCount + buf.BoneKeys.Length];

			for( int i = 0; i < buf.BoneCount; i++ ) {
				boneKeySet[i] = buf.BoneInitKeys[i];
			}
			for( int i = 0; i < buf.BoneKeys.Length; i++ ) {
				boneKeySet[buf.BoneCount + i] = buf.BoneKeys[i];
			}

			List<VmdMotion>[] vmdMotions = new List<VmdMotion>[buf.BoneCount];

			for( int i = 0; i < buf.BoneCount; i++ ) {
				PmmBuf_BoneKey key = boneKeySet[i];

				vmdMotions[i] = new List<VmdMotion>();
				vmdMotions[i].Add( BoneKeyToVmdMotion( key , boneNames[i] ) );

				int steps = 0;
				// The same stop rules as the camera walk apply: an AfterIndex of zero or less, a
				// step limit equal to the array length, or an index outside the array.
				while( key.AfterIndex > 0 && steps++ < boneKeySet.Length ) {
					try {
						key = boneKeySet[key.AfterIndex];
						vmdMotions[i].Add( BoneKeyToVmdMotion( key , boneNames[i] ) );
					}
					catch {
						break;
					}
				}
			}

			//表情キーセット
			string[] skinNames = GetSkinNames( pmd, buf.SkinCount );

			PmmBuf_SkinKey[] skinKeySet = new PmmBuf_SkinKey[buf.SkinCount + buf.SkinKeys.Length];

			for( int i = 0; i < buf.SkinCount; i++ ) {
				skinKeySet[i] = buf.SkinInitKeys[i];
			}
			for( int i = 0; i < buf.SkinKeys.Length; i++ ) {
				skinKeySet[buf.SkinCount + i] = buf.SkinKeys[i];
			}

			List<VmdSkin>[] vmdSkins = new List<VmdSkin>[buf.SkinCount];

			for( int i = 0; i < buf.SkinCount; i++ ) {
				PmmBuf_SkinKey key = skinKeySet[i];

				vmdSkins[i] = new List<VmdSkin>();
				vmdSkins[i].Add( SkinKeyToVmdSkin( key , skinNames[i] ) );

				int steps = 0;
				while( key.AfterIndex > 0 && steps++ < skinKeySet.Length ) {
					try {
						key = skinKeySet[key.AfterIndex];
						vmdSkins[i].Add( SkinKeyToVmdSkin( key , skinNames[i] ) );
					}
					catch {
						break;
					}
				}
			}

			//vmd作成
			Vmd vmd = new Vmd();

			vmd.ModelName = pmd.Header.ModelName;

			for( int i = 0; i < buf.BoneCount; i++ ) {
				vmd.MotionList.AddRange( vmdMotions[i] );
			}

			for( int i = 0; i < buf.SkinCount; i++ ) {
				vmd.SkinList.AddRange( vmdSkins[i] );
			}

			return vmd;
		}

		private static string[] GetBoneNames( MMD_Pmd pmd , int boneCount )
		{
			List<string> names = new List<string>();

			int pBoneCount = pmd.BoneList.Count;

			for( int i = 0; i < boneCount; i++ ) {
				// Bones past the end of the PMD's list get a name generated from the index, so the
				// result always has boneCount entries.
				string name = ( i < pBoneCount ) ? pmd.BoneList[i].Name : ( "ﾎﾞｰﾝ" + i.ToString() );
				names.Add( name );
			}

			return names.ToArray();
		}

		private static VmdMotion BoneKeyToVmdMotion( PmmBuf_BoneKey key , string boneName )
		{
			VmdMotion mot = new VmdMotion();
			mot.FrameIndex = key.Frame;
			mot.Name = boneName;
			mot.Position = key.Translation;
			mot.Rotate = key.Rotation;
			mot.IPL.MoveX = ToVmdIpl( key.IPL_X );
			mot.IPL.MoveY = ToVmdIpl( key.IPL_Y );
			mot.IPL.MoveZ = ToVmdIpl( key.IPL_Z );
			mot.IPL.Rotate = ToVmdIpl( key.IPL_R );

			return mot;
		}

		private static VmdIplData ToVmdIpl( PmmBuf_IPL ipl )
		{
			VmdIplData ipldata = new VmdIplData();
			ipldata.P1.X = ipl.X0;
			ipldata.P1.Y = ipl.Y0;
			ipldata.P2.X = ipl.X1;
			ipldata.P2.Y = ipl.Y1;
			return ipldata;
		}

		private static string[] GetSkinNames( MMD_Pmd pmd , int skinCount )
		{
			List<string> names = new List<string>();

			// The result has skinCount + 1 entries: "base" first, then one per skin. Entry k
			// therefore holds the name of PMD skin k - 1, and CreateModelVmd reads entries 0 to
			// skinCount - 1.
			names.Add( "base" );

			int pSkinCount = pmd.SkinList.Count;

			for( int i = 0; i < skinCount; i++ ) {
				string name = ( i < pSkinCount ) ? pmd.SkinList[i].Name : ( "表情" + ( i + 1 ).ToString() );
				names.Add( name );
			}

			return names.ToArray();
		}

		private static VmdSkin SkinKeyToVmdSkin( PmmBuf_SkinKey key , string skinName )
		{
			VmdSkin skin = new VmdSkin();
			skin.FrameIndex = key.Frame;
			skin.Name = skinName;
			skin.Value = key.SkinValue;
			return skin;
		}
	}
}
