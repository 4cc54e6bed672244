/*
 * Drives PmmSplitForm through its private handlers and controls, reached by reflection, acting as
 * a user would. A test loads the project, picks list rows, presses Enter in text boxes, toggles
 * check boxes and clicks menu handlers. Most tests then save and read the file back with a new
 * PmmBuf, so each edit is checked in the written bytes rather than only on screen. xUnit builds a
 * new instance per test, so each test gets its own form and a fresh temporary project from
 * TestFiles.WriteProject, and the form is disposed afterwards.
 */
using System;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Text;
using System.Windows.Forms;

using Xunit;

namespace PmmSplitter.Tests
{
	/// <summary>
	/// The form's jobs, through its own handlers (reached by reflection), on a form that is never
	/// shown; no input here opens a dialog or a message box.
	/// </summary>
	public class PmmSplitFormTests : IDisposable
	{
		/// <summary>
		/// Every field and handler the tests touch is a private instance member of the form.
		/// </summary>
		const BindingFlags Private = BindingFlags.NonPublic | BindingFlags.Instance;

		readonly PmmSplitForm m_form = new PmmSplitForm();
		readonly string m_dir;
		readonly string m_pmmPath;

		public PmmSplitFormTests()
		{
			m_dir = TestFiles.WriteProject( out m_pmmPath );
		}

		public void Dispose()
		{
			m_form.Dispose();
		}

		/// <summary>
		/// Reads a private field by name and casts it; both the controls and m_pmmBuf are reached
		/// this way.
		/// </summary>
		T Get<T>( string field )
		{
			return (T) typeof( PmmSplitForm ).GetField( field, Private ).GetValue( m_form );
		}

		/// <summary>
		/// Calls a private method by name; an exception thrown inside it comes out wrapped in
		/// TargetInvocationException.
		/// </summary>
		object Call( string method, params object[] args )
		{
			return typeof( PmmSplitForm ).GetMethod( method, Private ).Invoke( m_form, args );
		}

		/// <summary>
		/// Read on each use, so it always shows the buffer the form holds at that moment.
		/// </summary>
		PmmBuf Buf { get { return Get<PmmBuf>( "m_pmmBuf" ); } }

		void Open()
		{
			Call( "LoadPmm", m_pmmPath );
		}

		/// <summary>
		/// Menu handlers get a null sender and empty event arguments.
		/// </summary>
		void Click( string handler )
		{
			Call( handler, null, EventArgs.Empty );
		}

		void Enter( string textBox, string text )
		{
			TextBox box = Get<TextBox>( textBox );
			box.Text = text;
			// The edit is committed through the form's Enter-key handler, with the box as sender.
			Call( "Event_TextKeyDown", box, new KeyEventArgs( Keys.Enter ) );
		}

		void Select( string listBox, int index )
		{
			// The tests rely on the selection-change event this raises to fill the form's detail
			// fields.
			Get<ListBox>( listBox ).SelectedIndex = index;
		}

		string[] Items( string listBox )
		{
			return Get<ListBox>( listBox ).Items.Cast<string>().ToArray();
		}

		string Text( string control )
		{
			return Get<Control>( control ).Text;
		}

		/// <summary>
		/// Saves through the form, and reads the saved file back.
		/// </summary>
		PmmBuf SaveAndReadBack()
		{
			// Every call writes the same file, overwriting the previous save.
			string path = Path.Combine( m_dir, "saved.pmm" );
			Call( "SavePmm", path );
			PmmBuf buf = new PmmBuf();
			buf.FromFile( path );
			return buf;
		}

		[Fact]
		public void Start_TakesMikuMikuDanceFromTheConfigAndFindsModelsUnderIt()
		{
			// Lays out an install folder: an empty exe, a copy of a.pmd under UserFile\Model\sub,
			// and a config whose only line is the exe path. Model A's stored path points to the
			// same layout under C:\MMD, which the test does not create, so finding it depends on
			// the configured folder.
			string exe = Path.Combine( m_dir, "MMD", "MikuMikuDance.exe" );
			string models = Path.Combine( m_dir, "MMD", "UserFile", "Model", "sub" );
			Directory.CreateDirectory( models );
			File.WriteAllText( exe, "" );
			File.Copy( Path.Combine( m_dir, "a.pmd" ), Path.Combine( models, "a.pmd" ) );
			File.WriteAllLines( Path.Combine( m_dir, "PmmSplitter.cfg" ), new[] { exe }, Encoding.GetEncoding( "shift_jis" ) );
			File.WriteAllBytes( m_pmmPath, TestFiles.Pmm( @"C:\MMD\UserFile\Model\sub\a.pmd", Path.Combine( m_dir, "b.pmd" ) ) );

			// ConfigFolder is given a file path in m_dir, beside which the config was written.
			m_form.ConfigFolder = Path.Combine( m_dir, "PmmSplitter.exe" );
			Call( "SetupMMDPath" );
			Open();

			Assert.Equal( 2, Items( "lstModel" ).Length );
			Assert.EndsWith( "a.pmd", Buf.Models[0].LoadPmdPath );
			// After a load the form switches to tab 1.
			Assert.Equal( 1, Get<TabControl>( "tabControl1" ).SelectedIndex );
		}

		[Fact]
		public void Open_ShowsFlagsModelsAccessoriesKeyCountsAndMedia()
		{
			Open();

			// Byte 19 of each stored model name is 0xFD, yet the list shows only ModelA.
			Assert.Equal( new[] { "00 : ModelA", "01 : ModelB" }, Items( "lstModel" ) );
			Assert.Equal( new[] { "00 : Acs0", "01 : Acs1" }, Items( "lstAcs" ) );
			// Three camera keys (the initial key plus two) and two light keys, as TestFiles writes
			// them.
			Assert.Equal( "3", Text( "lblCameraKeyCount" ) );
			Assert.Equal( "2", Text( "lblLightKeyCount" ) );
			Assert.Equal( @"C:\music\song.wav", Text( "txtWavPath" ) );
			Assert.Equal( @"C:\movie\clip.avi", Text( "txtAviPath" ) );
			Assert.Equal( @"C:\bg\back.bmp", Text( "txtBmpPath" ) );
			// 4.00 is the first background float and 3.00 the third movie float, each shown with
			// two decimals.
			Assert.Equal( "4.00", Text( "txtBmpPosX" ) );
			Assert.Equal( "3.00", Text( "txtAviPosZ" ) );
			Assert.True( Get<CheckBox>( "chkFlag11_DefaultOk" ).Checked && Get<CheckBox>( "chkFlag16_Ap5" ).Checked );
			Assert.Equal( "3", Text( "lblRestBufferCount" ) );
			Assert.Equal( 1, Get<TabControl>( "tabControl1" ).SelectedIndex );
		}

		[Fact]
		public void SelectingAModel_ShowsItsDetails()
		{
			Open();
			Select( "lstModel", 0 );

			Assert.Equal( "ModelA", Text( "txtModelName" ) );
			Assert.Equal( "窓A", Text( "txtFrameModelName" ) );
			Assert.EndsWith( "a.pmd", Text( "txtModelPath" ) );
			// Bone keys are two initial plus two, skin keys three initial plus one, and visible
			// keys the initial key plus one; 100 is the last-frame value that Model writes.
			Assert.Equal( new[] { "1", "0", "2", "3", "2", "4", "4", "2", "100" },
				new[] { "lblModelID", "lblModelIndex", "lblModelBoneCount", "lblModelSkinCount", "lblModelIKCount",
					"lblBoneKeyCount", "lblSkinKeyCount", "lblVisibleKeyCount", "lblMotionLastFrame" }.Select( Text ) );
			Assert.True( Get<CheckBox>( "chkModelVisible" ).Checked );
			Assert.True( Get<CheckBox>( "chkModelAddition" ).Checked );
		}

		[Fact]
		public void MovingAModelDown_SavesTheSwappedIDsAndRegisteredNames()
		{
			Open();
			Select( "lstModel", 0 );
			Click( "MenuItem_ModelDown_Click" );

			Assert.Equal( new[] { "00 : ModelB", "01 : ModelA" }, Items( "lstModel" ) );
			PmmBuf saved = SaveAndReadBack();
			// Each model keeps its ID when moved, so the saved order gives 2, 1, and the
			// registered window names follow.
			Assert.Equal( new[] { 2, 1 }, saved.Models.Select( m => (int) m.ModelID ) );
			Assert.Equal( new[] { "窓B", "窓A" }, saved.ModelWindowNames.Select( n => n.Name ) );
		}

		[Fact]
		public void RemovingAModel_SavesWithoutIt()
		{
			Open();
			Select( "lstModel", 0 );
			Click( "MenuItem_ModelRemove_Click" );

			Assert.Equal( new[] { "00 : ModelB" }, Items( "lstModel" ) );
			PmmBuf saved = SaveAndReadBack();
			Assert.Equal( new[] { "ModelB" }, saved.Models.Select( m => m.ModelName ) );
			// Indices and then IDs: the remaining model is renumbered to index 0 and ID 1.
			Assert.Equal( new[] { 0, 1 }, saved.Models.Select( m => (int) m.ModelIndex ).Concat( saved.Models.Select( m => (int) m.ModelID ) ) );
			Assert.Equal( new[] { "窓B" }, saved.ModelWindowNames.Select( n => n.Name ) );
			// Each per-model array keeps only ModelB's entry: addition flag 0, edge value 2.5 and
			// self-shadow flag 0.
			Assert.Equal( new byte[] { 0 }, saved.AdditionFlags_Model );
			Assert.Equal( new[] { 2.5f }, saved.EdgeValue_Models );
			Assert.Equal( new byte[] { 0 }, saved.SelfShadowFlags );
			Assert.Equal( 3, saved.RestBuffer.Length );
		}

		[Fact]
		public void RenamingAModel_SavesItsNameAndRegisteredName()
		{
			Open();
			Select( "lstModel", 1 );
			Enter( "txtModelName", "新しい名前" );
			Enter( "txtFrameModelName", "新しい窓" );

			// The list row text follows the new name.
			Assert.Equal( "01 : 新しい名前", Items( "lstModel" )[1] );
			PmmBuf saved = SaveAndReadBack();
			Assert.Equal( "新しい名前", saved.Models[1].ModelName );
			Assert.Equal( "新しい窓", saved.ModelWindowNames[1].Name );
		}

		[Fact]
		public void ReplacingAModel_TakesTheOtherPmdsNameAndPath()
		{
			string other = Path.Combine( m_dir, "c.pmd" );
			File.WriteAllBytes( other, TestFiles.Pmd( "モデルC" ) );
			Open();
			Select( "lstModel", 1 );
			Call( "ReplaceModel", other );

			PmmBuf saved = SaveAndReadBack();
			// The registered window name is also replaced with the .pmd's name.
			Assert.Equal( "モデルC", saved.Models[1].ModelName );
			Assert.Equal( other, saved.Models[1].ModelPath );
			Assert.Equal( other, saved.Models[1].LoadPmdPath );
			Assert.Equal( "モデルC", saved.ModelWindowNames[1].Name );
		}

		[Fact]
		public void Accessory_ShowsItsDetailsAndSavesItsEdits()
		{
			Open();
			Select( "lstAcs", 1 );

			Assert.Equal( new[] { @"C:\acs\acs1.x", "Acs1", "登録B", "1", "1", "2" },
				new[] { "txtAcsPath", "txtAcsName", "txtFrameAcsName", "lblAcsID", "lblAcsIndex", "lblAcsKeyCount" }.Select( Text ) );
			Assert.True( Get<CheckBox>( "chkAcsAddition" ).Checked );

			Enter( "txtAcsPath", @"C:\acs\other.x" );
			Enter( "txtAcsName", "別アクセ" );
			Enter( "txtFrameAcsName", "別登録" );

			PmmBuf saved = SaveAndReadBack();
			Assert.Equal( @"C:\acs\other.x", saved.Acses[1].AcsPath );
			Assert.Equal( "別アクセ", saved.Acses[1].AcsName );
			Assert.Equal( "別登録", saved.AcsWindowNames[1].Name );
		}

		[Fact]
		public void Accessory_MovedUpThenRemoved_Saves()
		{
			Open();
			Select( "lstAcs", 1 );
			Click( "MenuItem_AcsUp_Click" );

			Assert.Equal( new[] { "00 : Acs1", "01 : Acs0" }, Items( "lstAcs" ) );
			// Accessory IDs move with their entries, so the saved IDs read 1, 0.
			Assert.Equal( new[] { 1, 0 }, SaveAndReadBack().Acses.Select( a => (int) a.AcsID ) );

			Select( "lstAcs", 0 );
			Click( "MenuItem_AcsRemove_Click" );

			PmmBuf saved = SaveAndReadBack();
			Assert.Equal( new[] { "Acs0" }, saved.Acses.Select( a => a.AcsName ) );
			// Acs0 moved to row 1, so removing row 0 renumbers its index from 1 back to 0.
			Assert.Equal( new[] { 0, 0 }, new[] { saved.Acses[0].AcsID, saved.Acses[0].AcsIndex }.Select( b => (int) b ) );
			Assert.Equal( new[] { "登録A" }, saved.AcsWindowNames.Select( n => n.Name ) );
			// Only the accessory flags shrink; the model flags stay 1, 0.
			Assert.Equal( new byte[] { 1, 0 }, saved.AdditionFlags_Model );
			Assert.Equal( new byte[] { 0 }, saved.AdditionFlags_Acs );
		}

		[Fact]
		public void MediaPathsAndSwitches_AreSaved()
		{
			Open();
			Enter( "txtWavPath", @"D:\wav\new.wav" );
			Enter( "txtBmpPath", @"D:\bmp\new.bmp" );
			Enter( "txtAviPath", @"D:\avi\new.avi" );
			CheckBox showBmp = Get<CheckBox>( "chkShowBmp" );
			CheckBox enableWav = Get<CheckBox>( "chkEnableWav" );
			// Toggling and then setting false makes a change event fire and leaves the box
			// unchecked, whatever its loaded state.
			showBmp.Checked = !showBmp.Checked;
			showBmp.Checked = false;
			enableWav.Checked = !enableWav.Checked;
			enableWav.Checked = false;

			PmmBuf saved = SaveAndReadBack();
			Assert.Equal( new[] { @"D:\wav\new.wav", @"D:\bmp\new.bmp", @"D:\avi\new.avi" }, new[] { saved.WavPath, saved.BmpPath, saved.AviPath } );
			Assert.Equal( 0, saved.BmpDisp );
			Assert.Equal( 0, saved.EnableWav );
		}

		[Fact]
		public void LoadFlags_ChooseWhatIsWrittenAndRequiredOkSetsEveryRequiredOne()
		{
			Open();
			Get<CheckBox>( "chkFlag16_Ap5" ).Checked = false;
			// Clearing Ap5 and Ap0Rest leaves out the 2 self-shadow bytes and the 3 rest bytes,
			// which accounts for the 5-byte shortfall checked below.
			Get<CheckBox>( "chkFlag17_Ap0Rest" ).Checked = false;
			Get<CheckBox>( "chkFlag2_Model" ).Checked = false;
			Get<CheckBox>( "chkFlag11_DefaultOk" ).Checked = false;

			Assert.False( Buf.Flags.Model || Buf.Flags.DefaultOK );
			// Checking DefaultOk also turns the Model flag and its box back on.
			Get<CheckBox>( "chkFlag11_DefaultOk" ).Checked = true;
			Assert.True( Buf.Flags.Model && Buf.Flags.DefaultOK && Get<CheckBox>( "chkFlag2_Model" ).Checked );

			PmmBuf saved = SaveAndReadBack();
			Assert.True( saved.Flags.Ap4_Physics );
			Assert.False( saved.Flags.Ap5_SelfShadow || saved.Flags.Ap_Others );
			Assert.Equal( File.ReadAllBytes( m_pmmPath ).Length - 5, saved.ToBytes().Length );
		}

		[Fact]
		public void SavingUnchanged_WritesTheSameBytes()
		{
			Open();
			string path = Path.Combine( m_dir, "saved.pmm" );
			Call( "SavePmm", path );

			Assert.Equal( File.ReadAllBytes( m_pmmPath ), File.ReadAllBytes( path ) );
		}

		[Fact]
		public void ModelMotion_IsWrittenAsAVmd()
		{
			Open();
			string path = Path.Combine( m_dir, "a.vmd" );
			Call( "SaveModelMotion", Buf.Models[1], path );

			byte[] vmd = File.ReadAllBytes( path );
			Assert.Equal( TestFiles.Text( "モデルB", 20 ), vmd.Skip( 30 ).Take( 20 ) );
			Assert.Equal( 4, BitConverter.ToInt32( vmd, 50 ) );
			// Each bone record is 15 + 4 + 28 + 64 = 111 bytes, so after the count at offset 50
			// and four records, the skin count sits at 54 + 444.
			Assert.Equal( 4, BitConverter.ToInt32( vmd, 54 + 4 * 111 ) );
		}

		[Fact]
		public void ClosingTheWindow_HidesIt()
		{
			FormClosingEventArgs e = new FormClosingEventArgs( CloseReason.UserClosing, false );
			Call( "Event_FormClosing", m_form, e );

			// The close is cancelled and the form is hidden instead.
			Assert.True( e.Cancel );
			Assert.False( m_form.Visible );
		}
	}
}
