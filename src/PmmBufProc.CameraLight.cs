/*
 * Turns the camera and light key lists of a PmmBuf into one Vmd. Each list is first laid out as
 * one array with the initial key at index 0 and the stored keys after it. The conversion then
 * walks the AfterIndex links from index 0 and converts each key in the order it is visited.
 */
using System.Collections.Generic;

using PMDEditor;

namespace PmmSplitter
{
	static partial class PmmBufProc
	{
		private static VmdCamera CameraKeyToVmdCamera( PmmBuf_CameraKey key )
		{
			VmdCamera cam = new VmdCamera();
			cam.FrameIndex = key.Frame;
			cam.Distance = key.Distance;
			cam.Position = key.Position;
			cam.Rotate = key.Angle;
			cam.Angle = key.ParseAngle;
			cam.Pers = key.IsOrth;
			cam.IPL.MoveX = ToVmdIpl( key.IPL_X );
			cam.IPL.MoveY = ToVmdIpl( key.IPL_Y );
			cam.IPL.MoveZ = ToVmdIpl( key.IPL_Z );
			cam.IPL.Rotate = ToVmdIpl( key.IPL_R );
			cam.IPL.Distance = ToVmdIpl( key.IPL_Distance );
			cam.IPL.Angle = ToVmdIpl( key.IPL_Parse );
			return cam;
		}

		private static VmdLight LightKeyToVmdLight( PmmBuf_LightKey key )
		{
			VmdLight lig = new VmdLight();
			lig.FrameIndex = key.Frame;
			lig.Color = new SlimDX.Color4( key.Color );
			lig.Direction = key.Direction;
			return lig;
		}

		/// <summary>
		/// Returns null when neither part is requested; otherwise returns a Vmd with only the
		/// requested lists filled.
		/// </summary>
		public static Vmd CreateCameraLightVmd( PmmBuf buf , bool camera , bool light )
		{
			if( camera == false && light == false )
				return null;

			Vmd vmd = new Vmd();

			if( camera ) {
				// Stored keys are offset by one so that AfterIndex can address the combined array:
				// an AfterIndex of 2 picks buf.CameraKeys[1].
				PmmBuf_CameraKey[] camKeySet = new PmmBuf_CameraKey[buf.CameraKeys.Length + 1];

				camKeySet[0] = buf.CameraInitKeys;
				for( int i = 0; i < buf.CameraKeys.Length; i++ ) {
					camKeySet[i + 1] = buf.CameraKeys[i];
				}

				List<VmdCamera> cams = new List<VmdCamera>();

				PmmBuf_CameraKey key = camKeySet[0];

				cams.Add( CameraKeyToVmdCamera( key ) );
				int steps = 0;
				// The walk ends at an AfterIndex of zero or less, after as many steps as the array
				// has slots (which stops a looping chain), or when an index falls outside the
				// array.
				while( key.AfterIndex > 0 && steps++ < camKeySet.Length ) {
					try {
						key = camKeySet[key.AfterIndex];
						cams.Add( CameraKeyToVmdCamera( key ) );
					}
					catch {
						break;
					}
				}

				vmd.CameraList.AddRange( cams );
			}

			if( light ) {
				PmmBuf_LightKey[] ligKeySet = new PmmBuf_LightKey[buf.LightKeys.Length + 1];

				ligKeySet[0] = buf.LightInitKeys;
				for( int i = 0; i < buf.LightKeys.Length; i++ ) {
					ligKeySet[i + 1] = buf.LightKeys[i];
				}

				List<VmdLight> ligs = new List<VmdLight>();

				PmmBuf_LightKey key = ligKeySet[0];

				ligs.Add( LightKeyToVmdLight( key ) );
				int steps = 0;
				while( key.AfterIndex > 0 && steps++ < ligKeySet.Length ) {
					try {
						key = ligKeySet[key.AfterIndex];
						ligs.Add( LightKeyToVmdLight( key ) );
					}
					catch {
						break;
					}
				}

				vmd.LightList.AddRange( ligs );
			}

			return vmd;
		}
		public static Vmd CreateCameraLightVmd( PmmBuf buf )
		{
			return CreateCameraLightVmd( buf , true , true );
		}
	}
}
