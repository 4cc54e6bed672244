/*
 * Reads one model block of a buffer by guessing its bone, morph and IK counts and keeping the
 * first guess whose data passes range checks. VerifyModel drives the search: VerifyBoneCount reads
 * the header and bone keys, VerifySkinCount continues with morph keys, and VerifyIKCount reads
 * visibility keys and a state section sized by all three counts. Each stage counts down from a
 * maximum, and when its first pass fails it is rerun once with zero key counts allowed.
 * VerifyResult carries the counts, the read position and the model from stage to stage. A bone or
 * morph count that fails later is excluded, and the search resumes below it.
 */
namespace PmmSplitter
{
    /// <summary>
    /// Each Verify method sets its own count, NextStartIndex and NextModelBuf in the returned
    /// VerifyResult only on success; on failure those fields keep their earlier or default values.
    /// </summary>
    static class PmmBuf_Verify
    {
		/// <summary>
		/// モデル情報を解析してみてうまくいったら true を返す
		/// </summary>
		/// <param name="buf">元になるデータ</param>
		/// <param name="startIndex">元になるデータの解析開始位置</param>
		/// <param name="maxBoneCount">元になるデータの骨の数</param>
		/// <param name="maxSkinCount">元になるデータのモーフの数</param>
		/// <param name="maxIKCount">元になるデータのＩＫの数</param>
		/// <returns>正しく処理できた場合の PmmBuf_VerifyResult インスタンス</returns>
		public static VerifyResult VerifyModel( byte[] buf, int startIndex, int maxBoneCount, int maxSkinCount, int maxIKCount )
		{
			var result          = new VerifyResult();
			result.Success      = false;

			// 規定回数回まで骨の数を減らしてベジェ曲線不整合状態の補正を行う
			result.BoneCount    = -1;
			result.SkinCount    = -1;
			result.IKCount      = -1;

			// Counts that already led to a dead end further down the chain; the verifiers skip any
			// count listed here.
			var boneOutsideList = new System.Collections.Generic.List< int >();
			var skinOutsideList = new System.Collections.Generic.List< int >();
			// The morph search lowers maxSkinCount, so each new bone count restarts it from the
			// caller's maximum kept here.
			int maxSkinCountBackup = maxSkinCount;
			// Each pass ends by setting maxBoneCount below the bone count just rejected, so the
			// loop stops once a bone count of 0 has failed at a later stage.
			while( 0 <= maxBoneCount )
			{
				// 骨の数を念のためマイナスもチェックして※ゼロキーフレ不整合であっても 
				//  なんかキーフレをこわしているっぽいからゼロキーフレはスルーしておく
				result              = VerifyBoneCount( buf, startIndex, maxBoneCount, false, boneOutsideList.ToArray() );

				// ゼロキーフレ不整合だったら
				if( !result.Success )
				{
					// ゼロキーフレは全部作り直す
					result          = VerifyBoneCount( buf, startIndex, maxBoneCount, true, boneOutsideList.ToArray() );
				}
				// 骨の数オーケーだったら
				if( result.Success )
				{
					// Position of the first morph byte for the bone count just accepted.
					int backupForBoneCount = result.NextStartIndex;
					// 規定回数回までモーフの数を減らしてベジェ曲線不整合状態の補正を行う
					maxSkinCount    = maxSkinCountBackup;

					// モーフの数を念のためマイナスもチェックして
					while( 0 <= maxSkinCount )
					{
						// A failed attempt may leave NextStartIndex past the bone data and SkinCount
						// at the count that failed, so both are reset before each morph try.
						result.NextStartIndex   = backupForBoneCount;
						result.SkinCount        = -1;

						// VerifySkinCount reads from result.NextStartIndex and copies result into
						// its return value, so the accepted bone count and the model carry
						// forward.
						result                  = VerifySkinCount( buf, result, maxSkinCount, false, skinOutsideList.ToArray() );
						// ゼロキーフレ不整合だったら
						if( !result.Success )
						{
							result.NextStartIndex   = backupForBoneCount;
							// ゼロキーフレは全部作り直す
							result      = VerifySkinCount( buf, result, maxSkinCount, true, skinOutsideList.ToArray() );
						}
						// モーフの数オーケーだったら
						if( result.Success )
						{
							int backupForSkinCount = result.NextStartIndex;
							// IKの数オーケーを出して終わり
							result          = VerifyIKCount( buf, result, maxIKCount, false, null );
							// ゼロキーフレ不整合だったら
							if( !result.Success )
							{
								result.NextStartIndex   = backupForSkinCount;
								// ゼロキーフレは全部作り直す
								result      = VerifyIKCount( buf, result, maxIKCount, true  , null );
							}

							// IKオーケーだったら
							if( result.Success )
							{
								// All three stages passed; result holds the three counts, the
								// model and the index just past this model's data.
								return result;
							}
						}
						// After a failed morph search SkinCount is still the -1 set above, so
						// maxSkinCount becomes -2 and the loop ends. After an IK failure it holds
						// the accepted morph count: if that count is 5, then 5 is excluded and the
						// search resumes at 4.
						skinOutsideList.Add( result.SkinCount );
						maxSkinCount    = result.SkinCount - 1;
					}
					// Reached once every morph count for this bone count has failed;
					// result.BoneCount still holds that bone count, which is excluded before lower
					// counts are tried.
					boneOutsideList.Add( result.BoneCount );
					maxBoneCount        = result.BoneCount - 1;
					// Morph exclusions belong to one bone count, since a different bone count
					// moves where the morph data starts.
					skinOutsideList.Clear();
				}
				// ゼロキーフレ不整合のままだったり骨の数の整合がくずれた
				else
				{
					// ダメー
					result.Success  = false;
					// VerifyBoneCount already searched each count down to 0, both with and without
					// zero keys, so there is nothing lower left to try.
					return result;
				}
			}

			// Each bone count down to 0 was accepted by VerifyBoneCount but then failed at the
			// morph or IK stage.
			result.Success          = false;
			return result;
		}

		/// <summary>
		/// Reads the model header at startIndex, then tries bone counts from maxBoneCount down to
		/// 0. It accepts the first count for which that many initial keys and the key list after
		/// them pass every check.
		/// </summary>
		public static VerifyResult VerifyBoneCount( byte[] buf, int startIndex, int maxBoneCount, bool zeroKey, int[] outBoneCount )
		{
			// Serves as a set of excluded counts; duplicates in outBoneCount are dropped, and null
			// means that nothing is excluded.
			var outBoneCountDic = new System.Collections.Generic.Dictionary< int, int >();
			if( outBoneCount != null )
			{
				for( int i = 0; i < outBoneCount.Length; ++i )
				{
					if( !outBoneCountDic.ContainsKey( outBoneCount[ i ] ) )
					{
						outBoneCountDic.Add( outBoneCount[ i ], 0 );
					}
				}	
			}
			int curIndex            = startIndex;

			//=================================================
			//  モデル部解析
			//=================================================
			var model           = new PmmBuf_Model();

			// Header layout: one index byte, a 20-byte name and a 256-byte path, so the ID byte
			// sits at startIndex + 1 + 0x14 + 0x100 = startIndex + 0x115.
			model.ModelIndex    = buf[ curIndex++ ];
			model.ModelNameBuf  = new byte[ 20 ] ;
			System.Array.Copy( buf, curIndex, model.ModelNameBuf, 0, 20 );
			curIndex            = curIndex + 0x14;
			model.ModelPathBuf  = new byte[ 256 ];
			System.Array.Copy( buf, curIndex, model.ModelPathBuf, 0, 256 );
			curIndex            = curIndex + 0x100;
			PMDEditor.BytesStringProc.GetString(model.ModelPathBuf, 0);

			model.ModelID       = buf[ curIndex++ ];// 0x115
			model.Display       = buf[ curIndex++ ];
			model.SelectedBone  = System.BitConverter.ToInt32( buf, curIndex );
			curIndex            = curIndex + 0x04;
			// Reads one 4-byte int for each element of SelectedSkin, whose length comes from the
			// model type.
			for( int i = 0 ; i < model.SelectedSkin.Length ; ++i )
			{
				model.SelectedSkin[ i ] = System.BitConverter.ToInt32( buf, curIndex );
				curIndex        = curIndex + 0x04;
			}
			
			// FrameCount is a single byte, so 0 to 255 display flags follow.
			model.FrameCount    = buf[ curIndex++ ];
			model.FrameDisplay  = new byte[ model.FrameCount ];
			for( int i = 0 ; i < model.FrameCount ; ++i )
			{
				model.FrameDisplay[ i ] = buf[ curIndex++ ];
			}
			model.FrameUpNo     = System.BitConverter.ToInt32( buf, curIndex );
			curIndex            = curIndex + 0x04;
			// LastFrame bounds the frame of every key checked below.
			model.LastFrame     = System.BitConverter.ToInt32( buf, curIndex );
			curIndex            = curIndex + 0x04;

			//=================================================
			//  ベジェ曲線不整合状態チェック
			//=================================================
			Func< int, bool > isSizeOver = ( curIx ) => { return buf.Length <= curIx; };
			// Upper bound for key indices and key counts; a larger value rejects the count being
			// tried.
			const int MAX_KEY_COUNT = 20000;

			var ret         = new VerifyResult();
			ret.Success     = false;
			// Bone data start; every count try rereads from here.
			int firstOfBone = curIndex;
			int boneCount   = maxBoneCount;
			// Example: maxBoneCount 3 with 3 excluded tries 2, then 1, then 0. The first count
			// whose data passes ends the loop, and boneCount still holds it.
			for( ; 0 <= boneCount ; --boneCount )
			{
				// 一回あかんかったやつはチェックしない
				if( outBoneCountDic.ContainsKey( boneCount ) )
				{
					continue;
				}

				curIndex        = firstOfBone;
				try
				{
					//   ブーンボーン有り部分のチェック
					model.BoneInitKeys  = new PmmBuf_BoneKey[ boneCount ];
					int boneKeyCounter = 0;
					// A break leaves boneKeyCounter below boneCount, and the check after the loop
					// turns that into a rejection of this count.
					for( ; boneKeyCounter < boneCount ; ++boneKeyCounter )
					{
						model.BoneInitKeys[ boneKeyCounter ]  = new PmmBuf_BoneKey();
						model.BoneInitKeys[ boneKeyCounter ].InitializeKey  = true;

						var key = model.BoneInitKeys[ boneKeyCounter ];

						key.Frame   = System.BitConverter.ToInt32( buf, curIndex );
						curIndex    = curIndex + 0x04;
						if( isSizeOver( curIndex ) )
						{
							break;
						}
						if( key.Frame > model.LastFrame )
						{
							break;
						}
						if( key.Frame != 0 )
						{
							break;
						}
						key.BeforeIndex = System.BitConverter.ToInt32( buf, curIndex );
						curIndex        = curIndex + 0x04;
						if( isSizeOver( curIndex ) )
						{
							break;
						}
						// Only an upper bound is checked for indices, so negative values pass.
						if( MAX_KEY_COUNT < key.BeforeIndex )
						{
							break;
						}
						key.AfterIndex  = System.BitConverter.ToInt32( buf, curIndex );
						curIndex        = curIndex + 0x04;
						if( isSizeOver( curIndex ) )
						{
							break;
						}
						if( MAX_KEY_COUNT < key.AfterIndex )
						{
							break;
						}

						// FromBytes returns the index after the curve it read, so the size of a
						// curve is fixed by PmmBuf_IPL.
						curIndex        = key.IPL_X.FromBytes( buf, curIndex );
						if( isSizeOver( curIndex ) )
						{
							break;
						}
						if( !IsNormalIpl( key.IPL_X ) )
						{
							break;
						}

						curIndex        = key.IPL_Y.FromBytes( buf, curIndex );
						if( isSizeOver( curIndex ) )
						{
							break;
						}
						if( !IsNormalIpl( key.IPL_Y ) )
						{
							break;
						}

						curIndex        = key.IPL_Z.FromBytes( buf, curIndex );
						if( isSizeOver( curIndex ) )
						{
							break;
						}
						if( !IsNormalIpl( key.IPL_Z ) )
						{
							break;
						}

						curIndex        = key.IPL_R.FromBytes( buf, curIndex );
						if( isSizeOver( curIndex ) )
						{
							break;
						}
						if( !IsNormalIpl( key.IPL_R ) )
						{
							break;
						}

						key.Translation.X   = System.BitConverter.ToSingle( buf, curIndex );
						curIndex            = curIndex + 0x04;
						if( isSizeOver( curIndex ) )
						{
							break;
						}
						key.Translation.Y   = System.BitConverter.ToSingle( buf, curIndex );
						curIndex            = curIndex + 0x04;
						if( isSizeOver( curIndex ) )
						{
							break;
						}
						key.Translation.Z   = System.BitConverter.ToSingle( buf, curIndex );
						curIndex            = curIndex + 0x04;
						if( isSizeOver( curIndex ) )
						{
							break;
						}
						key.Rotation.X      = System.BitConverter.ToSingle( buf, curIndex );
						curIndex            = curIndex + 0x04;
						if( isSizeOver( curIndex ) )
						{
							break;
						}
						key.Rotation.Y      = System.BitConverter.ToSingle( buf, curIndex );
						curIndex            = curIndex + 0x04;
						if( isSizeOver( curIndex ) )
						{
							break;
						}
						key.Rotation.Z      = System.BitConverter.ToSingle( buf, curIndex );
						curIndex            = curIndex + 0x04;
						if( isSizeOver( curIndex ) )
						{
							break;
						}
						key.Rotation.W      = System.BitConverter.ToSingle( buf, curIndex );
						curIndex            = curIndex + 0x04;
						if( isSizeOver( curIndex ) )
						{
							break;
						}

						key.Selected        = buf[ curIndex ];
						curIndex            = curIndex + 0x01;
						if( isSizeOver( curIndex ) )
						{
							break;
						}

						if( key.Selected != 0 && key.Selected != 1 )
						{
							break;
						}
					}
					// Some initial key failed a check: try the next lower bone count.
					if( boneKeyCounter < boneCount )
					{
						continue;
					}

					// Count of the regular bone keys that follow the initial keys.
					model.BoneKeyCount      = System.BitConverter.ToInt32( buf, curIndex );
					curIndex                = curIndex + 0x04;
					if( isSizeOver( curIndex ) )
					{
						continue;
					}
					// 上限 ってか通常ありえなくないですかね
					if( model.BoneKeyCount < 0 || MAX_KEY_COUNT < model.BoneKeyCount )
					{
						continue;
					}

					// In the first pass a zero count rejects this bone count; VerifyModel's second
					// pass sets zeroKey to accept it.
					if( !zeroKey && model.BoneKeyCount == 0 )
					{
						continue;
					}

					//   ブーンボーンあり部分のチェック
					model.BoneKeys  = new PmmBuf_BoneKey[ model.BoneKeyCount ];
					// Regular keys add a leading DataIndex; the rest mirrors the initial keys.
					for( boneKeyCounter = 0 ; boneKeyCounter < model.BoneKeyCount ; ++boneKeyCounter )
					{
						model.BoneKeys[ boneKeyCounter ]    = new PmmBuf_BoneKey();

						var key = model.BoneKeys[ boneKeyCounter ];

						key.DataIndex   = System.BitConverter.ToInt32( buf, curIndex );
						curIndex        = curIndex + 0x04;
						if( isSizeOver( curIndex ) )
						{
							break;
						}
						// キーインデックスの上限
						if( MAX_KEY_COUNT < key.DataIndex )
						{
							break;
						}

						key.Frame       = System.BitConverter.ToInt32( buf, curIndex );
						curIndex        = curIndex + 0x04;
						if( isSizeOver( curIndex ) )
						{
							break;
						}
						// Unlike the initial keys, any frame from 0 to LastFrame is allowed here.
						if( key.Frame > model.LastFrame )
						{
							break;
						}
						if( key.Frame < 0 )
						{
							break;
						}
						key.BeforeIndex = System.BitConverter.ToInt32( buf, curIndex );
						curIndex        = curIndex + 0x04;
						if( isSizeOver( curIndex ) )
						{
							break;
						}
						if( MAX_KEY_COUNT < key.BeforeIndex )
						{
							break;
						}
						key.AfterIndex  = System.BitConverter.ToInt32( buf, curIndex );
						curIndex        = curIndex + 0x04;
						if( isSizeOver( curIndex ) )
						{
							break;
						}
						if( MAX_KEY_COUNT < key.AfterIndex )
						{
							break;
						}

						curIndex        = key.IPL_X.FromBytes( buf, curIndex );
						if( isSizeOver( curIndex ) )
						{
							break;
						}
						if( !IsNormalIpl( key.IPL_X ) )
						{
							break;
						}

						curIndex        = key.IPL_Y.FromBytes( buf, curIndex );
						if( isSizeOver( curIndex ) )
						{
							break;
						}
						if( !IsNormalIpl( key.IPL_Y ) )
						{
							break;
						}

						curIndex        = key.IPL_Z.FromBytes( buf, curIndex );
						if( isSizeOver( curIndex ) )
						{
							break;
						}
						if( !IsNormalIpl( key.IPL_Z ) )
						{
							break;
						}

						curIndex        = key.IPL_R.FromBytes( buf, curIndex );
						if( isSizeOver( curIndex ) )
						{
							break;
						}
						if( !IsNormalIpl( key.IPL_R ) )
						{
							break;
						}

						key.Translation.X   = System.BitConverter.ToSingle( buf, curIndex );
						curIndex            = curIndex + 0x04;
						if( isSizeOver( curIndex ) )
						{
							break;
						}
						key.Translation.Y   = System.BitConverter.ToSingle( buf, curIndex );
						curIndex            = curIndex + 0x04;
						if( isSizeOver( curIndex ) )
						{
							break;
						}
						key.Translation.Z   = System.BitConverter.ToSingle( buf, curIndex );
						curIndex            = curIndex + 0x04;
						if( isSizeOver( curIndex ) )
						{
							break;
						}
						key.Rotation.X    = System.BitConverter.ToSingle( buf, curIndex );
						curIndex            = curIndex + 0x04;
						if( isSizeOver( curIndex ) )
						{
							break;
						}
						key.Rotation.Y    = System.BitConverter.ToSingle( buf, curIndex );
						curIndex            = curIndex + 0x04;
						if( isSizeOver( curIndex ) )
						{
							break;
						}
						key.Rotation.Z    = System.BitConverter.ToSingle( buf, curIndex );
						curIndex            = curIndex + 0x04;
						if( isSizeOver( curIndex ) )
						{
							break;
						}
						key.Rotation.W    = System.BitConverter.ToSingle( buf, curIndex );
						curIndex            = curIndex + 0x04;
						if( isSizeOver( curIndex ) )
						{
							break;
						}

						key.Selected        = buf[ curIndex ];
						curIndex            = curIndex + 0x01;
						if( isSizeOver( curIndex ) )
						{
							break;
						}

						if( key.Selected != 0 && key.Selected != 1 )
						{
							break;
						}
					}
					// A key failed, so this bone count is rejected.
					if( boneKeyCounter < model.BoneKeyCount )
					{
						continue;
					}
				}
				catch
				{
					// An out-of-range read that ends past buf stops the search; any other
					// exception rejects this count.
					if( isSizeOver( curIndex ) )
					{
						break;
					}
					continue;
				}
				// All keys for this count passed; curIndex now points just past the last bone key.
				ret.Success     = true;
				break;
			}

			// On failure ret keeps its defaults with Success false, and the partly filled model is
			// dropped.
			if( ret.Success )
			{
				ret.BoneCount       = boneCount;
				ret.NextStartIndex  = curIndex;
				ret.NextModelBuf    = model;
			}
			return ret;
		}

		/// <summary>
		/// 座標変換用ベジェ曲線を構成する整数が 0 ～ 127 の範囲内に収まってるかどうか
		/// </summary>
		static bool IsNormalIpl( PmmBuf_IPL ipl )
		{
			// Bounds are inclusive: 0 and 127 pass, while -1 and 128 fail.
			const int MIN_IPL_VALUE = 0;
			const int MAX_IPL_VALUE = 127;

			if( ipl.X0 < MIN_IPL_VALUE )
			{
				return false;
			}
			if( ipl.Y0 < MIN_IPL_VALUE )
			{
				return false;
			}
			if( ipl.X1 < MIN_IPL_VALUE )
			{
				return false;
			}
			if( ipl.Y1 < MIN_IPL_VALUE )
			{
				return false;
			}

			if( MAX_IPL_VALUE < ipl.X0 )
			{
				return false;
			}
			if( MAX_IPL_VALUE < ipl.Y0 )
			{
				return false;
			}
			if( MAX_IPL_VALUE < ipl.X1 )
			{
				return false;
			}
			if( MAX_IPL_VALUE < ipl.Y1 )
			{
				return false;
			}

			return true;
		}

		/// <remarks>
		/// 何て無知蒙昧な関数名なんだ。
		/// </remarks>
		public static VerifyResult VerifySkinCount( byte[] buf, VerifyResult r, int maxSkinCount, bool zeroKey, int[] outSkinCount )
		{
			// Same scheme as VerifyBoneCount, applied to morphs; it starts at r.NextStartIndex,
			// fills r.NextModelBuf and reads no header.
			var outSkinCountDic = new System.Collections.Generic.Dictionary< int, int >();
			if( outSkinCount != null )
			{
				for( int i = 0; i < outSkinCount.Length; ++i )
				{
					if( !outSkinCountDic.ContainsKey( outSkinCount[ i ] ) )
					{
						outSkinCountDic.Add( outSkinCount[ i ], 0 );
					}
				}	
			}
			int curIndex            = r.NextStartIndex;

			var model   = r.NextModelBuf;

			Func< int, bool > isSizeOver = ( curIx ) => { return buf.Length <= curIx; };
			const int MAX_KEY_COUNT = 20000;

			// VerifyResult is a struct, so ret is a copy of r: BoneCount and the model pass
			// through, and the caller sees changes only through the return value.
			var ret         = r;
			ret.Success     = false;
			int firstOfSkin = curIndex;
			int skinCount   = maxSkinCount;
			for( ; 0 <= skinCount ; --skinCount )
			{
				// 一回あかんかったやつはチェックしない
				if( outSkinCountDic.ContainsKey( skinCount ) )
				{
					continue;
				}

				curIndex        = firstOfSkin;
				try
				{
					// Morph initial keys have no curves; each holds a weight that must lie in
					// 0..1, plus a selection byte of 0 or 1.
					model.SkinInitKeys  = new PmmBuf_SkinKey[ skinCount ];
					int skinKeyCounter = 0;
					for( ; skinKeyCounter < skinCount ; ++skinKeyCounter )
					{
						model.SkinInitKeys[ skinKeyCounter ]  = new PmmBuf_SkinKey();
						model.SkinInitKeys[ skinKeyCounter ].InitializeKey  = true;

						var key = model.SkinInitKeys[ skinKeyCounter ];

						key.Frame   = System.BitConverter.ToInt32( buf, curIndex );
						curIndex    = curIndex + 0x04;
						if( isSizeOver( curIndex ) )
						{
							break;
						}
						if( key.Frame > model.LastFrame )
						{
							break;
						}
						if( key.Frame != 0 )
						{
							break;
						}
						key.BeforeIndex = System.BitConverter.ToInt32( buf, curIndex );
						curIndex        = curIndex + 0x04;
						if( isSizeOver( curIndex ) )
						{
							break;
						}
						if( MAX_KEY_COUNT < key.BeforeIndex )
						{
							break;
						}
						key.AfterIndex  = System.BitConverter.ToInt32( buf, curIndex );
						curIndex        = curIndex + 0x04;
						if( isSizeOver( curIndex ) )
						{
							break;
						}
						if( MAX_KEY_COUNT < key.AfterIndex )
						{
							break;
						}

						key.SkinValue   = System.BitConverter.ToSingle( buf, curIndex );
						curIndex        = curIndex + 0x04;
						if( isSizeOver( curIndex ) )
						{
							break;
						}
						// Both limits are inclusive, so weights of exactly 0 and 1 pass.
						if( key.SkinValue < 0)
						{
							break;
						}
						if( key.SkinValue > 1)
						{
							break;
						}
						key.Selected    = buf[ curIndex ];
						curIndex        = curIndex + 0x01;
						if( isSizeOver( curIndex ) )
						{
							break;
						}
						if( key.Selected != 0 && key.Selected != 1 )
						{
							break;
						}
					}
					if( skinKeyCounter < skinCount )
					{
						continue;
					}

					// Morph key count, bounded and zero-checked like the bone key count.
					model.SkinKeyCount  = System.BitConverter.ToInt32( buf, curIndex );
					curIndex                = curIndex + 0x04;
					if( isSizeOver( curIndex ) )
					{
						continue;
					}
					// 上限 ってか通常ありえなくないですかね
					if( model.SkinKeyCount < 0 || MAX_KEY_COUNT < model.SkinKeyCount )
					{
						continue;
					}

					if( !zeroKey && model.SkinKeyCount == 0 )
					{
						continue;
					}

					model.SkinKeys  = new PmmBuf_SkinKey[ model.SkinKeyCount ];
					for( skinKeyCounter = 0 ; skinKeyCounter < model.SkinKeyCount ; ++skinKeyCounter )
					{
						model.SkinKeys[ skinKeyCounter ]    = new PmmBuf_SkinKey();

						var key = model.SkinKeys[ skinKeyCounter ];

						key.DataIndex   = System.BitConverter.ToInt32( buf, curIndex );
						curIndex        = curIndex + 0x04;
						if( isSizeOver( curIndex ) )
						{
							break;
						}
						// キーインデックスの上限
						if( MAX_KEY_COUNT < key.DataIndex )
						{
							break;
						}

						key.Frame       = System.BitConverter.ToInt32( buf, curIndex );
						curIndex        = curIndex + 0x04;
						if( isSizeOver( curIndex ) )
						{
							break;
						}
						if( key.Frame > model.LastFrame )
						{
							break;
						}
						if( key.Frame < 0 )
						{
							break;
						}
						key.BeforeIndex = System.BitConverter.ToInt32( buf, curIndex );
						curIndex        = curIndex + 0x04;
						if( isSizeOver( curIndex ) )
						{
							break;
						}
						if( MAX_KEY_COUNT < key.BeforeIndex )
						{
							break;
						}
						key.AfterIndex  = System.BitConverter.ToInt32( buf, curIndex );
						curIndex        = curIndex + 0x04;
						if( isSizeOver( curIndex ) )
						{
							break;
						}
						if( MAX_KEY_COUNT < key.AfterIndex )
						{
							break;
						}

						key.SkinValue   = System.BitConverter.ToSingle( buf, curIndex );
						curIndex        = curIndex + 0x04;
						if( isSizeOver( curIndex ) )
						{
							break;
						}
						if( key.SkinValue < 0)
						{
							break;
						}
						if( key.SkinValue > 1)
						{
							break;
						}
						key.Selected    = buf[ curIndex ];
						curIndex        = curIndex + 0x01;
						if( isSizeOver( curIndex ) )
						{
							break;
						}
						if( key.Selected != 0 && key.Selected != 1 )
						{
							break;
						}
					}
					if( skinKeyCounter < model.SkinKeyCount )
					{
						continue;
					}
				}
				catch
				{
					// Stops the whole morph search only when the failing read left curIndex at or
					// past the end of buf.
					if( isSizeOver( curIndex ) )
					{
						break;
					}
					continue;
				}
				ret.Success     = true;
				break;
			}

			if( ret.Success )
			{
				// SkinCount and NextStartIndex change only on success; on failure they keep r's
				// values.
				ret.SkinCount       = skinCount;
				ret.NextStartIndex  = curIndex;
				ret.NextModelBuf    = model;
			}
			return ret;
        }

		/// <summary>
		/// Reads the visibility keys, then the state section, whose length depends on r.BoneCount,
		/// r.SkinCount and the IK count. It accepts the first IK count from maxIKCount down for
		/// which all of this passes.
		/// </summary>
		public static VerifyResult VerifyIKCount( byte[] buf, VerifyResult r, int maxIKCount, bool zeroKey, int[] outIKCount )
		{
			var outIKCountDic = new System.Collections.Generic.Dictionary< int, int >();
			if( outIKCount != null )
			{
				for( int i = 0; i < outIKCount.Length; ++i )
				{
					if( !outIKCountDic.ContainsKey( outIKCount[ i ] ) )
					{
						outIKCountDic.Add( outIKCount[ i ], 0 );
					}
				}	
			}
			int curIndex            = r.NextStartIndex;

			var model   = r.NextModelBuf;

			Func< int, bool > isSizeOver = ( curIx ) => { return buf.Length <= curIx; };
			const int MAX_KEY_COUNT = 20000;

			var ret         = r;
			ret.Success     = false;
			int firstOfData = curIndex;
			int ikCount     = maxIKCount;
			for( ; 0 <= ikCount ; --ikCount )
			{
				// 一回あかんかったやつはチェックしない
				if( outIKCountDic.ContainsKey( ikCount ) )
				{
					continue;
				}

				curIndex        = firstOfData;
				try
				{
					// A single initial visibility key, not one per IK; its IK flags are read per
					// ikCount below.
					model.VisibleInitKeys               = new PmmBuf_VisibleKey( ikCount );
					model.VisibleInitKeys.InitializeKey = true;
					var key = model.VisibleInitKeys;

					// These fields come before any ikCount-sized data, and their checks sit
					// directly in the count loop, so a break here ends the whole IK search with
					// failure instead of trying a lower count.
					key.Frame       = System.BitConverter.ToInt32( buf, curIndex );
					curIndex        = curIndex + 0x04;
					if( isSizeOver( curIndex ) )
					{
						break;
					}
					if( key.Frame > model.LastFrame )
					{
						break;
					}
					if( key.Frame != 0 )
					{
						break;
					}
					key.BeforeIndex = System.BitConverter.ToInt32( buf, curIndex );
					curIndex        = curIndex + 0x04;
					if( isSizeOver( curIndex ) )
					{
						break;
					}
					if( MAX_KEY_COUNT < key.BeforeIndex )
					{
						break;
					}
					key.AfterIndex  = System.BitConverter.ToInt32( buf, curIndex );
					curIndex        = curIndex + 0x04;
					if( isSizeOver( curIndex ) )
					{
						break;
					}
					if( MAX_KEY_COUNT < key.AfterIndex )
					{
						break;
					}

					key.Display     = buf[ curIndex ];
					curIndex        = curIndex + 0x01;
					if( isSizeOver( curIndex ) )
					{
						break;
					}
					if( key.Display != 0 && key.Display != 1 )
					{
						break;
					}

					// One flag byte per IK, each 0 or 1. There is no size check inside this loop,
					// so a read past buf throws with curIndex at buf.Length, and the catch below
					// ends the search.
					int ikCounter = 0;
					for( ; ikCounter < ikCount; ++ikCounter )
					{
						key.IK[ ikCounter ]  = buf[ curIndex ];
						curIndex        = curIndex + 0x01;
						if( key.IK[ ikCounter ] != 0 && key.IK[ ikCounter ] != 1 )
						{
							break;
						}
					}
					// From here on a failed check uses continue, so only this IK count is
					// rejected.
					if( ikCounter < ikCount )
					{
						continue;
					}
					key.Selected     = buf[ curIndex ];
					curIndex        = curIndex + 0x01;
					if( isSizeOver( curIndex ) )
					{
						continue;
					}
					if( key.Selected != 0 && key.Selected != 1 )
					{
						continue;
					}

					// Visibility key count, bounded and zero-checked like the bone and morph key
					// counts.
					model.VisibleKeyCount   = System.BitConverter.ToInt32( buf, curIndex );
					curIndex                = curIndex + 0x04;
					if( isSizeOver( curIndex ) )
					{
						continue;
					}
					// 上限 ってか通常ありえなくないですかね
					if( model.VisibleKeyCount < 0 || MAX_KEY_COUNT < model.VisibleKeyCount )
					{
						continue;
					}
					if( !zeroKey && model.VisibleKeyCount == 0 )
					{
						continue;
					}

					model.VisibleKeys  = new PmmBuf_VisibleKey[ model.VisibleKeyCount ];
					int visibleKeyCounter = 0;
					for( ; visibleKeyCounter < model.VisibleKeyCount ; ++visibleKeyCounter )
					{
						// Each visibility key repeats the initial key layout with a leading
						// DataIndex and allows frames from 0 to LastFrame.
						model.VisibleKeys[ visibleKeyCounter ]    = new PmmBuf_VisibleKey( ikCount );

						var visibleKey = model.VisibleKeys[ visibleKeyCounter ];

						visibleKey.DataIndex   = System.BitConverter.ToInt32( buf, curIndex );
						curIndex        = curIndex + 0x04;
						if( isSizeOver( curIndex ) )
						{
							break;
						}
						// キーインデックスの上限
						if( visibleKey.DataIndex > MAX_KEY_COUNT )
						{
							break;
						}

						visibleKey.Frame       = System.BitConverter.ToInt32( buf, curIndex );
						curIndex        = curIndex + 0x04;
						if( isSizeOver( curIndex ) )
						{
							break;
						}
						if( visibleKey.Frame > model.LastFrame )
						{
							break;
						}
						if( visibleKey.Frame < 0 )
						{
							break;
						}
						visibleKey.BeforeIndex = System.BitConverter.ToInt32( buf, curIndex );
						curIndex        = curIndex + 0x04;
						if( isSizeOver( curIndex ) )
						{
							break;
						}
						if( MAX_KEY_COUNT < visibleKey.BeforeIndex )
						{
							break;
						}
						visibleKey.AfterIndex  = System.BitConverter.ToInt32( buf, curIndex );
						curIndex        = curIndex + 0x04;
						if( isSizeOver( curIndex ) )
						{
							break;
						}
						if( MAX_KEY_COUNT < visibleKey.AfterIndex )
						{
							break;
						}

						visibleKey.Display     = buf[ curIndex ];
						curIndex        = curIndex + 0x01;
						if( isSizeOver( curIndex ) )
						{
							break;
						}
						if( visibleKey.Display != 0 && visibleKey.Display != 1 )
						{
							break;
						}

						int keyIKCounter = 0;
						for( ; keyIKCounter < ikCount ; ++keyIKCounter )
						{
							visibleKey.IK[ keyIKCounter ]  = buf[ curIndex ];
							curIndex        = curIndex + 0x01;

							if( visibleKey.IK[ keyIKCounter ] != 0 && visibleKey.IK[ keyIKCounter ] != 1 )
							{
								break;
							}
						}
						// A bad IK flag fails this key, and with it the whole key list.
						if( keyIKCounter < ikCount )
						{
							break;
						}

						visibleKey.Selected     = buf[ curIndex ];
						curIndex        = curIndex + 0x01;
						if( isSizeOver( curIndex ) )
						{
							break;
						}
						if( visibleKey.Selected != 0 && visibleKey.Selected != 1 )
						{
							break;
						}
					}
					if( visibleKeyCounter < model.VisibleKeyCount )
					{
						continue;
					}

					//   状態部チェック
					model.BoneState    = new PmmBuf_BoneState[ r.BoneCount ];
					// One 34-byte record per accepted bone: seven floats, the extra float, then
					// Moved and Selected bytes, both 0 or 1.
					int boneCounter = 0;
					for( ; boneCounter < r.BoneCount ; ++boneCounter )
					{
						model.BoneState[ boneCounter ]    = new PmmBuf_BoneState();

						var boneState = model.BoneState[ boneCounter ];
						boneState.Translation.X   = System.BitConverter.ToSingle( buf, curIndex );
						curIndex        = curIndex + 0x04;
						if( isSizeOver( curIndex ) )
						{
							break;
						}
						boneState.Translation.Y   = System.BitConverter.ToSingle( buf, curIndex );
						curIndex        = curIndex + 0x04;
						if( isSizeOver( curIndex ) )
						{
							break;
						}
						boneState.Translation.Z   = System.BitConverter.ToSingle( buf, curIndex );
						curIndex        = curIndex + 0x04;
						if( isSizeOver( curIndex ) )
						{
							break;
						}
						boneState.Rotation.X    = System.BitConverter.ToSingle( buf, curIndex );
						curIndex        = curIndex + 0x04;
						if( isSizeOver( curIndex ) )
						{
							break;
						}
						boneState.Rotation.Y    = System.BitConverter.ToSingle( buf, curIndex );
						curIndex        = curIndex + 0x04;
						if( isSizeOver( curIndex ) )
						{
							break;
						}
						boneState.Rotation.Z    = System.BitConverter.ToSingle( buf, curIndex );
						curIndex        = curIndex + 0x04;
						if( isSizeOver( curIndex ) )
						{
							break;
						}
						boneState.Rotation.W    = System.BitConverter.ToSingle( buf, curIndex );
						curIndex        = curIndex + 0x04;
						if( isSizeOver( curIndex ) )
						{
							break;
						}
						// The eighth float is a value of its own, kept for the save.
						boneState.Value         = System.BitConverter.ToSingle( buf, curIndex );
						curIndex        = curIndex + 0x04;
						if( isSizeOver( curIndex ) )
						{
							break;
						}

						boneState.Moved     = buf[ curIndex ];
						curIndex        = curIndex + 0x01;
						if( isSizeOver( curIndex ) )
						{
							break;
						}
						if( boneState.Moved != 0 && boneState.Moved != 1 )
						{
							break;
						}

						boneState.Selected     = buf[ curIndex ];
						curIndex        = curIndex + 0x01;
						if( isSizeOver( curIndex ) )
						{
							break;
						}
						// フラグは０か１でしかない
						if( boneState.Selected != 0 && boneState.Selected != 1 )
						{
							break;
						}
					}
					if( boneCounter < r.BoneCount )
					{
						continue;
					}

					// One weight in 0..1 per accepted morph; a failure here rejects the IK count,
					// and VerifyModel then tries lower morph and bone counts.
					model.SkinState    = new float[ r.SkinCount ];
					int skinCounter = 0;
					for( ; skinCounter < r.SkinCount ; ++skinCounter )
					{
						model.SkinState[ skinCounter ]   = System.BitConverter.ToSingle( buf, curIndex );
						curIndex        = curIndex + 0x04;
						if( isSizeOver( curIndex ) )
						{
							break;
						}
						if( model.SkinState[ skinCounter ] < 0)
						{
							break;
						}
						if( model.SkinState[ skinCounter ] > 1)
						{
							break;
						}
					}
					if( skinCounter < r.SkinCount )
					{
						continue;
					}

					// Last part of the model: one 0-or-1 byte per IK.
					model.IKState   = new byte[ ikCount ];
					int ikStateCounter = 0;
					for( ; ikStateCounter < ikCount ; ++ikStateCounter )
					{
						model.IKState[ ikStateCounter ]    = buf[ curIndex ];
						curIndex        = curIndex + 0x01;
						if( isSizeOver( curIndex ) )
						{
							break;
						}
						if( model.IKState[ ikStateCounter ] != 0 && model.IKState[ ikStateCounter ] != 1 )
						{
							break;
						}
					}
					if( ikStateCounter < ikCount )
					{
						continue;
					}
				}
				catch
				{
					// As in the other verifiers, the catch ends the search only when curIndex is
					// at or past the end of buf.
					if( isSizeOver( curIndex ) )
					{
						break;
					}
					continue;
				}
				// Visibility keys and the whole state section passed; curIndex is the start of
				// whatever follows this model.
				ret.Success     = true;
				break;
			}

			if( ret.Success )
			{
				ret.IKCount         = ikCount;
				ret.NextStartIndex  = curIndex;
				ret.NextModelBuf    = model;
			}
			return ret;
        }

		/// <summary>
		/// VerifyModel メソッドの返り値
		/// </summary>
        public struct VerifyResult
		{
			/// <summary>
			/// 解析が成功していれば true
			/// </summary>
			public bool Success;
			/// <summary>
			/// 骨の数
			/// </summary>
			public int BoneCount;
			/// <summary>
			/// モーフの数
			/// </summary>
			public int SkinCount;
			/// <summary>
			/// ＩＫの数
			/// </summary>
			public int IKCount;
			/// <summary>
			/// 次に解析すべき場所
			/// </summary>
			public int NextStartIndex;
			/// <summary>
			/// 解析結果
			/// </summary>
			public PmmBuf_Model NextModelBuf;
		}
    }
}
