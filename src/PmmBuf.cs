using System;
using System.IO;
using System.Windows.Forms;

using PMDEditor;
using SlimDX;

namespace PmmSplitter
{
	/// <summary>
	/// Which sections were read whole, and which of the later ones are written.
	/// </summary>
	class PmmBuf_Flags
	{
		public bool Header;
		public bool Model;
		public bool Camera;
		public bool Light;
		public bool Acs;
		public bool FrameWindow;
		public bool Wav;
		public bool Avi;
		public bool Bmp;
		public bool ViewInfo;
		/// <summary>
		/// All ten sections above were read.
		/// </summary>
		public bool DefaultOK;

		public bool Ap1_DrawOrder;
		public bool Ap2_EdgeOld;
		public bool Ap3_ModelEdge;
		public bool Ap4_Physics;
		public bool Ap5_SelfShadow;
		public bool Ap_Others;
	}

	/// <summary>
	/// A project file (.pmm), read into its sections and written back from them.
	/// </summary>
	class PmmBuf
	{
		const string Magic = "Polygon Movie maker 0001";

		/// <summary>
		/// The part of a stored model path that stands for the models folder.
		/// </summary>
		const string ModelsFolderPart = "UserFile\\Model\\";

		string m_modelsFolder;

		/// <summary>
		/// Every model goes through NonModelManager.Ask, not only those whose .pmd is not found.
		/// </summary>
		public bool ForcedVerify;

		public PmmBuf_Flags Flags;

		byte[] m_header;
		public int ModelCount;
		/// <summary>
		/// The registered names, in ID order: a model's entry is ID - 1.
		/// </summary>
		public PmmBuf_BufText[] ModelWindowNames;
		public PmmBuf_Model[] Models;

		public PmmBuf_CameraKey CameraInitKeys;
		public PmmBuf_CameraKey[] CameraKeys;
		byte[] m_cameraState;

		public PmmBuf_LightKey LightInitKeys;
		public PmmBuf_LightKey[] LightKeys;
		byte[] m_lightState;

		byte[] m_acsHeader;
		public int AcsCount;
		/// <summary>
		/// In ID order: an accessory's entry is its ID.
		/// </summary>
		public PmmBuf_BufText[] AcsWindowNames;
		public PmmBuf_Acs[] Acses;

		byte[] m_frameWindow;

		public byte EnableWav;
		PmmBuf_BufText m_wavPath;

		public Vector3 AviPosition;
		PmmBuf_BufText m_aviPath;
		int m_aviDisplay;

		public Vector3 BmpPosition;
		PmmBuf_BufText m_bmpPath;
		public byte BmpDisp;

		byte[] m_viewInfo;

		public byte[] AdditionFlags_Model;
		public byte[] AdditionFlags_Acs;
		byte[] m_edgeOld;
		public float[] EdgeValue_Models;
		byte[] m_physics;
		public byte[] SelfShadowFlags;
		public byte[] RestBuffer;

		public PmmBuf()
		{
			Clear();
		}

		public string WavPath
		{
			get { return m_wavPath.Name; }
			set { m_wavPath.Name = value; }
		}

		public string AviPath
		{
			get { return m_aviPath.Name; }
			set { m_aviPath.Name = value; }
		}

		public string BmpPath
		{
			get { return m_bmpPath.Name; }
			set { m_bmpPath.Name = value; }
		}

		/// <summary>
		/// The UserFile\Model folder beside MikuMikuDance.exe.
		/// </summary>
		public void SetSystemModelsFolder( string folder )
		{
			m_modelsFolder = folder;
		}

		/// <summary>
		/// Empties every section and flag; every array is left empty, not null.
		/// </summary>
		public void Clear()
		{
			Flags = new PmmBuf_Flags();

			m_header = new byte[53];
			ModelCount = 0;
			ModelWindowNames = new PmmBuf_BufText[0];
			Models = new PmmBuf_Model[0];

			CameraInitKeys = new PmmBuf_CameraKey() { InitializeKey = true };
			CameraKeys = new PmmBuf_CameraKey[0];
			m_cameraState = new byte[37];

			LightInitKeys = new PmmBuf_LightKey() { InitializeKey = true };
			LightKeys = new PmmBuf_LightKey[0];
			m_lightState = new byte[24];

			m_acsHeader = new byte[5];
			AcsCount = 0;
			AcsWindowNames = new PmmBuf_BufText[0];
			Acses = new PmmBuf_Acs[0];

			m_frameWindow = new byte[28];
			EnableWav = 0;
			m_wavPath = new PmmBuf_BufText( 256 );
			AviPosition = new Vector3();
			m_aviPath = new PmmBuf_BufText( 256 );
			m_aviDisplay = 0;
			BmpPosition = new Vector3();
			m_bmpPath = new PmmBuf_BufText( 256 );
			BmpDisp = 0;
			m_viewInfo = new byte[11];

			AdditionFlags_Model = new byte[0];
			AdditionFlags_Acs = new byte[0];
			m_edgeOld = new byte[4];
			EdgeValue_Models = new float[0];
			m_physics = new byte[1];
			SelfShadowFlags = new byte[0];
			RestBuffer = new byte[0];
		}

		/// <summary>
		/// Reads the file section by section, setting each flag as its section is read whole. A
		/// section that can't be read stops the read with an exception; the flags already set
		/// stay.
		/// </summary>
		public void FromFile( string path )
		{
			byte[] buf = File.ReadAllBytes( path );
			BinaryReader r = BinaryIO.Reader( buf, 0 );

			m_header = r.ReadBlock( m_header.Length );
			if( BytesStringProc.GetString( m_header, 0 ) != Magic ) {
				throw new InvalidDataException( "not a pmm file: " + path );
			}
			ModelCount = r.ReadByte();
			ModelWindowNames = PmmBuf_Record.ReadArray( r, ModelCount, ( i ) => new PmmBuf_BufText( 20 ) );
			Flags.Header = true;

			PmmBuf_Model[] models = new PmmBuf_Model[ModelCount];
			for( int i = 0; i < ModelCount; i++ ) {
				models[i] = ReadModel( buf, r );
			}
			Models = models;
			Flags.Model = true;

			CameraInitKeys.Read( r );
			CameraKeys = PmmBuf_Record.ReadArray( r, r.ReadInt32(), ( i ) => new PmmBuf_CameraKey() );
			m_cameraState = r.ReadBlock( m_cameraState.Length );
			Flags.Camera = true;

			LightInitKeys.Read( r );
			LightKeys = PmmBuf_Record.ReadArray( r, r.ReadInt32(), ( i ) => new PmmBuf_LightKey() );
			m_lightState = r.ReadBlock( m_lightState.Length );
			Flags.Light = true;

			m_acsHeader = r.ReadBlock( m_acsHeader.Length );
			AcsCount = r.ReadByte();
			AcsWindowNames = PmmBuf_Record.ReadArray( r, AcsCount, ( i ) => new PmmBuf_BufText( 100 ) );
			Acses = PmmBuf_Record.ReadArray( r, AcsCount, ( i ) => new PmmBuf_Acs() );
			Flags.Acs = true;

			m_frameWindow = r.ReadBlock( m_frameWindow.Length );
			Flags.FrameWindow = true;

			EnableWav = r.ReadByte();
			m_wavPath.Read( r );
			Flags.Wav = true;

			AviPosition = r.ReadVector3();
			m_aviPath.Read( r );
			m_aviDisplay = r.ReadInt32();
			Flags.Avi = true;

			BmpPosition = r.ReadVector3();
			m_bmpPath.Read( r );
			BmpDisp = r.ReadByte();
			Flags.Bmp = true;

			m_viewInfo = r.ReadBlock( m_viewInfo.Length );
			Flags.ViewInfo = true;
			Flags.DefaultOK = true;

			ReadLaterSections( r );
			RestBuffer = r.ReadBlock( (int) ( r.BaseStream.Length - r.BaseStream.Position ) );
			Flags.Ap_Others = 0 < RestBuffer.Length;
		}

		/// <summary>
		/// Reads the sections after View info in order, while the bytes left hold the next one
		/// whole.
		/// </summary>
		void ReadLaterSections( BinaryReader r )
		{
			if( BytesLeft( r ) < ModelCount + AcsCount ) { return; }
			AdditionFlags_Model = r.ReadBlock( ModelCount );
			AdditionFlags_Acs = r.ReadBlock( AcsCount );
			Flags.Ap1_DrawOrder = true;

			if( BytesLeft( r ) < m_edgeOld.Length ) { return; }
			m_edgeOld = r.ReadBlock( m_edgeOld.Length );
			Flags.Ap2_EdgeOld = true;

			if( BytesLeft( r ) < ModelCount * 4 ) { return; }
			EdgeValue_Models = new float[ModelCount];
			for( int i = 0; i < ModelCount; i++ ) {
				EdgeValue_Models[i] = r.ReadSingle();
			}
			Flags.Ap3_ModelEdge = true;

			if( BytesLeft( r ) < m_physics.Length ) { return; }
			m_physics = r.ReadBlock( m_physics.Length );
			Flags.Ap4_Physics = true;

			if( BytesLeft( r ) < ModelCount ) { return; }
			SelfShadowFlags = r.ReadBlock( ModelCount );
			Flags.Ap5_SelfShadow = true;
		}

		static long BytesLeft( BinaryReader r )
		{
			return r.BaseStream.Length - r.BaseStream.Position;
		}

		/// <summary>
		/// One model section, with the counts of its .pmd; a model whose .pmd is not found, or
		/// every model under ForcedVerify, goes as NonModelManager.Ask says.
		/// </summary>
		PmmBuf_Model ReadModel( byte[] buf, BinaryReader r )
		{
			int startIndex = (int) r.BaseStream.Position;
			PmmBuf_Model model = new PmmBuf_Model();
			model.ReadHead( r );

			string pmdPath = FindPmd( model.ModelPath );
			if( pmdPath == null || ForcedVerify ) {
				switch( NonModelManager.Ask() ) {
					case NonModelManager.SelectTypeKind.OpenFile:
						pmdPath = AskPmdPath( model.ModelName );
						break;

					case NonModelManager.SelectTypeKind.Verify:
						PmmBuf_Verify.VerifyResult result = PmmBuf_Verify.VerifyModel( buf, startIndex,
							NonModelManager.Verify_MaxBoneCount, NonModelManager.Verify_MaxSkinCount, NonModelManager.Verify_MaxIKCount );
						if( !result.Success ) {
							throw new InvalidDataException( "the forced analysis failed: " + model.ModelName );
						}
						r.BaseStream.Position = result.NextStartIndex;
						return result.NextModelBuf;

					default:
						pmdPath = null;
						break;
				}
				if( pmdPath == null ) {
					throw new FileNotFoundException( "no pmd chosen for " + model.ModelName, model.ModelPath );
				}
			}

			MMD_Pmd pmd = new MMD_Pmd();
			pmd.FromFile( pmdPath );
			// The file counts "base" among the skins; the model's SkinList leaves it out.
			model.ReadBody( r, pmd.BoneList.Count, pmd.SkinList.Count + 1, pmd.IKList.Count );
			model.LoadPmdPath = pmdPath;
			return model;
		}

		/// <summary>
		/// The stored path when it exists; else, when it has a UserFile\Model part, the same rest
		/// under the models folder when that exists; else null.
		/// </summary>
		string FindPmd( string storedPath )
		{
			if( File.Exists( storedPath ) ) {
				return storedPath;
			}

			int index = storedPath.IndexOf( ModelsFolderPart, StringComparison.OrdinalIgnoreCase );
			if( index < 0 || m_modelsFolder == null ) {
				return null;
			}
			// The stored path is a Windows path, split on '\' here since Path does not.
			string path = m_modelsFolder;
			foreach( string part in storedPath.Substring( index + ModelsFolderPart.Length ).Split( '\\' ) ) {
				path = Path.Combine( path, part );
			}
			return File.Exists( path ) ? path : null;
		}

		/// <summary>
		/// The .pmd that the user chooses for the model, or null.
		/// </summary>
		static string AskPmdPath( string modelName )
		{
			using( OpenFileDialog ofd = new OpenFileDialog() ) {
				ofd.Title = modelName;
				ofd.Filter = "pmdファイル (*.pmd)|*.pmd|すべてのファイル (*.*)|*.*";
				return ( ofd.ShowDialog() == DialogResult.OK ) ? ofd.FileName : null;
			}
		}

		/// <summary>
		/// The ten required sections, then each later section whose flag is set.
		/// </summary>
		public byte[] ToBytes()
		{
			MemoryStream ms = new MemoryStream();
			BinaryWriter w = new BinaryWriter( ms );

			w.Write( m_header );
			w.Write( (byte) ModelCount );
			PmmBuf_Record.WriteArray( w, ModelWindowNames );
			foreach( PmmBuf_Model model in Models ) {
				model.Write( w );
			}

			CameraInitKeys.Write( w );
			w.Write( CameraKeys.Length );
			PmmBuf_Record.WriteArray( w, CameraKeys );
			w.Write( m_cameraState );

			LightInitKeys.Write( w );
			w.Write( LightKeys.Length );
			PmmBuf_Record.WriteArray( w, LightKeys );
			w.Write( m_lightState );

			w.Write( m_acsHeader );
			w.Write( (byte) AcsCount );
			PmmBuf_Record.WriteArray( w, AcsWindowNames );
			PmmBuf_Record.WriteArray( w, Acses );

			w.Write( m_frameWindow );
			w.Write( EnableWav );
			m_wavPath.Write( w );
			w.Write( AviPosition );
			m_aviPath.Write( w );
			w.Write( m_aviDisplay );
			w.Write( BmpPosition );
			m_bmpPath.Write( w );
			w.Write( BmpDisp );
			w.Write( m_viewInfo );

			if( Flags.Ap1_DrawOrder ) {
				w.Write( AdditionFlags_Model );
				w.Write( AdditionFlags_Acs );
			}
			if( Flags.Ap2_EdgeOld ) {
				w.Write( m_edgeOld );
			}
			if( Flags.Ap3_ModelEdge ) {
				foreach( float value in EdgeValue_Models ) {
					w.Write( value );
				}
			}
			if( Flags.Ap4_Physics ) {
				w.Write( m_physics );
			}
			if( Flags.Ap5_SelfShadow ) {
				w.Write( SelfShadowFlags );
			}
			if( Flags.Ap_Others ) {
				w.Write( RestBuffer );
			}
			return ms.ToArray();
		}
	}
}
