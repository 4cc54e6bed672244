/*
 * Drives a Windows Forms editor for one shared PmmBuf. LoadPmm reads a file into the buffer,
 * InitializeParameter copies its flags, model and accessory lists, camera and light counts and
 * background paths into the controls, and SavePmm writes the buffer back only when its
 * required-items flag is set. Edits flow the other way through event handlers, mostly on Enter in
 * a text box or on a checkbox change; most write straight into m_pmmBuf and then rebuild the
 * affected list. Both lists show entries sorted by ID, and m_modelIDList and m_acsIDList map each
 * list position back to an array index and an ID. m_initFlag must be raised around code that fills
 * controls, so the flag, BMP and WAV checkbox handlers do not copy those values back into the
 * buffer.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

using System.IO;
using System.Text;

namespace PmmSplitter
{
	/// <summary>
	/// PmmSplitterのフォームクラス.
	/// 
	/// #note
	/// モデルIDは1から.
	/// アクセIDは当然のことながら0から.
	/// </summary>
	partial class PmmSplitForm : Form
	{
		/// <summary>
		/// PMMバッファ.
		/// </summary>
		PmmBuf m_pmmBuf;

		/// <summary>
		/// 初期化.
		/// </summary>
		bool m_initFlag;

		/// <summary>
		/// モデルID一覧.
		/// </summary>
		List<IndexID> m_modelIDList;

		/// <summary>
		/// アクセID一覧.
		/// </summary>
		List<IndexID> m_acsIDList;


		/// <summary>
		/// フォルダ.
		/// </summary>
		public string ConfigFolder { get; set; }

		/// <summary>
		/// MMD設定ファイル.
		/// </summary>
		string m_configName = "PmmSplitter.cfg";


		/// <summary>
		/// pmm選択ファイル.
		/// </summary>
		string m_pmmPath = "";

		/// <summary>
		/// pmmフィルター.
		/// </summary>
		string m_pmmFilter = "pmmファイル (*.pmm)|*.pmm|すべてのファイル (*.*)|*.*";

		/// <summary>
		/// vmdフィルター.
		/// </summary>
		string m_vmdFilter = "vmdファイル (*.vmd)|*.vmd|すべてのファイル (*.*)|*.*";

		/// <summary>
		/// pmdフィルター.
		/// </summary>
		string m_pmdFilter = "pmdファイル (*.pmd)|*.pmd|すべてのファイル (*.*)|*.*";


		/// <summary>
		/// 初期化.
		/// </summary>
		public PmmSplitForm()
		{
			// InitializeComponent must run first so every control that InitializeForm touches
			// exists before handlers are attached to it.
			InitializeComponent();
			this.FormClosing += Event_FormClosing;

			// m_pmmBuf exists before the Shown event, where SetupMMDPath registers the models
			// folder on it.
			InitializeForm();
			m_pmmBuf = new PmmBuf();
		}

		/// <summary>
		/// Form部のコントロールを初期化.
		/// </summary>
		void InitializeForm()
		{
			// タブページの背景色
			tabPage0.BackColor = SystemColors.Control;
			tabPage1.BackColor = SystemColors.Control;
			tabPage2.BackColor = SystemColors.Control;
			tabPage3.BackColor = SystemColors.Control;
			tabPage3.BackColor = SystemColors.Control;


			// ListBoxの右クリック動作の置換
			lstModel.MouseDown += ListBox_RightClickSelected;
			// Both lists share one MouseDown handler, so a right click selects the item under the
			// pointer before the context menu's Opening handler checks SelectedIndex.
			lstAcs.MouseDown += ListBox_RightClickSelected;


			// テキスト系
			txtModelPath.KeyDown += Event_TextKeyDown;
			// All nine text boxes share Event_TextKeyDown, which tells them apart by sender and
			// applies the text only on Enter.
			txtModelName.KeyDown += Event_TextKeyDown;
			txtFrameModelName.KeyDown += Event_TextKeyDown;

			txtAcsPath.KeyDown += Event_TextKeyDown;
			txtAcsName.KeyDown += Event_TextKeyDown;
			txtFrameAcsName.KeyDown += Event_TextKeyDown;

			txtWavPath.KeyDown += Event_TextKeyDown;
			txtBmpPath.KeyDown += Event_TextKeyDown;
			txtAviPath.KeyDown += Event_TextKeyDown;


			// Flags
			chkFlag1_Header.CheckedChanged += Event_Flags_CheckedChanged;
			// Every flag checkbox shares Event_Flags_CheckedChanged, which maps the sender to one
			// field of m_pmmBuf.Flags.
			chkFlag2_Model.CheckedChanged += Event_Flags_CheckedChanged;
			chkFlag3_Camera.CheckedChanged += Event_Flags_CheckedChanged;
			chkFlag4_Light.CheckedChanged += Event_Flags_CheckedChanged;
			chkFlag5_Acs.CheckedChanged += Event_Flags_CheckedChanged;
			chkFlag6_Frame.CheckedChanged += Event_Flags_CheckedChanged;
			chkFlag7_Wav.CheckedChanged += Event_Flags_CheckedChanged;
			chkFlag8_Avi.CheckedChanged += Event_Flags_CheckedChanged;
			chkFlag9_Bmp.CheckedChanged += Event_Flags_CheckedChanged;
			chkFlag10_View.CheckedChanged += Event_Flags_CheckedChanged;
			chkFlag11_DefaultOk.CheckedChanged += Event_Flags_CheckedChanged;
			chkFlag12_Ap1.CheckedChanged += Event_Flags_CheckedChanged;
			chkFlag13_Ap2.CheckedChanged += Event_Flags_CheckedChanged;
			chkFlag14_Ap3.CheckedChanged += Event_Flags_CheckedChanged;
			chkFlag15_Ap4.CheckedChanged += Event_Flags_CheckedChanged;
			chkFlag16_Ap5.CheckedChanged += Event_Flags_CheckedChanged;
			chkFlag17_Ap0Rest.CheckedChanged += Event_Flags_CheckedChanged;
		}


		/// <summary>
		/// フォームを閉じようとした.
		/// </summary>
		private void Event_FormClosing(object sender, FormClosingEventArgs e)
		{
			// 閉じる操作はキャンセルして、フォームを隠す
			if ( e.CloseReason == CloseReason.UserClosing )
			{
				// A user close is cancelled and the form is only hidden, so the form object and
				// its loaded buffer stay alive; closes for any other CloseReason are left to
				// proceed.
				e.Cancel = true;
				this.Visible = false;
			}
		}


		/// <summary>
		/// ListBoxを右クリックで選択したように置き換え.
		/// </summary>
		void ListBox_RightClickSelected( object sender, MouseEventArgs e )
		{
			try
			{
				ListBox lstBox = (ListBox) sender;

				// 右クリックなら置き換える
				if ( e.Button == MouseButtons.Right )
				{
					// IndexFromPoint yields -1 when the click falls below the last item, and the
					// selection is then left as it is.
					int index = lstBox.IndexFromPoint(e.Location);
					if ( 0 <= index )
					{
						// 一度外してから
						if ( lstBox.SelectedIndices.Count <= 1 ) { lstBox.SelectedIndex = -1; }
						// Clearing first when at most one item is selected makes this assignment a
						// real change even for an item that was already selected, so
						// SelectedIndexChanged fires and the detail panel is refreshed; the -1
						// step is ignored by the list handlers.
						lstBox.SelectedIndex = index;
					}

				}
			}
			catch( Exception )
			{}
		}



		/// <summary>
		/// ファイルを選択してテキストボックスに設定.
		/// 
		/// #note
		/// ファイルを選択する => ListBoxのイベントは実行しない
		/// </summary>
		void OpenPath_ToTextBox( TextBox txtBox, string filter )
		{
			// Only a confirmed choice changes the text box; on cancel its text is left as it was.
			using ( OpenFileDialog ofd = new OpenFileDialog() )
			{
				ofd.Filter = filter;

				if ( ofd.ShowDialog() == DialogResult.OK )
				{
					txtBox.Text = ofd.FileName;
				}
			}
		}


		/// <summary>
		/// モデルファイルを開く.
		/// </summary>
		private void btnOpenModel_Click( object sender, EventArgs e )
		{
			try
			{
				string filter = "PMDファイル (*.pmd)|*.pmd|すべてのファイル (*.*)|*.*";

				OpenPath_ToTextBox( txtModelPath, filter );
				// The Enter handler runs whether or not the dialog was confirmed, so the text now
				// in the box is applied either way; for the model path that handler only reports
				// the feature as not implemented.
				Event_TextKeyDown(txtModelPath, new KeyEventArgs(Keys.Enter));
			}
			catch( Exception )
			{}
		}

		/// <summary>
		/// アクセサリファイルを開く.
		/// </summary>
		private void btnOpenAcs_Click(object sender, EventArgs e)
		{
			try
			{
				string filter = "Xファイル (*.x)|*.x|すべてのファイル (*.*)|*.*";

				OpenPath_ToTextBox( txtAcsPath, filter );
				// Applies the path to the accessory selected in lstAcs; with nothing selected the
				// Enter handler returns without change.
				Event_TextKeyDown(txtAcsPath, new KeyEventArgs(Keys.Enter));
			}
			catch( Exception )
			{}
		}


		/// <summary>
		/// WAVファイルを開く.
		/// </summary>
		private void btnLoadWav_Click( object sender, EventArgs e )
		{
			try
			{
				string filter = "wavファイル (*.wav)|*.wav|すべてのファイル (*.*)|*.*";

				OpenPath_ToTextBox( txtWavPath, filter );
				// Writes the box's text into m_pmmBuf.WavPath through the shared Enter handler.
				Event_TextKeyDown(txtWavPath, new KeyEventArgs(Keys.Enter));
			}
			catch( Exception )
			{}
		}

		/// <summary>
		/// BMPファイルを開く.
		/// </summary>
		private void btnLoadBmp_Click( object sender, EventArgs e )
		{
			try
			{
				string filter = "bmpファイル (*.bmp)|*.bmp|すべてのファイル (*.*)|*.*";

				OpenPath_ToTextBox( txtBmpPath, filter );
				// Writes the box's text into m_pmmBuf.BmpPath through the shared Enter handler.
				Event_TextKeyDown(txtBmpPath, new KeyEventArgs(Keys.Enter));
			}
			catch( Exception )
			{}
		}

		/// <summary>
		/// AVIファイルを開く.
		/// </summary>
		private void btnLoadAvi_Click( object sender, EventArgs e )
		{
			try
			{
				string filter = "aviファイル (*.avi)|*.avi|すべてのファイル (*.*)|*.*";

				OpenPath_ToTextBox( txtAviPath, filter );
				// Writes the box's text into m_pmmBuf.AviPath through the shared Enter handler.
				Event_TextKeyDown(txtAviPath, new KeyEventArgs(Keys.Enter));
			}
			catch( Exception )
			{}
		}


		/// <summary>
		/// モデルリストのパスの検索.
		/// </summary>
		void SetupMMDPath()
		{
			// MMD設定ファイル参照
			string cfgFileName = Path.GetDirectoryName( ConfigFolder ) + "\\" + m_configName;
			
			// GetDirectoryName drops the last segment of ConfigFolder, so a value of
			// Tool\PmmSplitter.exe puts the config file at Tool\PmmSplitter.cfg. dirName is
			// appended to the folder of the chosen MikuMikuDance.exe to form the models folder.
			const string dirName = "\\UserFile\\Model";


			// 最後に選択したMMD.exeのパスを取得
			if ( File.Exists( cfgFileName ) )
			{
				// The first line of the config file holds the last chosen exe path; it is read and
				// written as Shift_JIS in both places, so the same bytes map back to the same
				// path.
				string[] lines = File.ReadAllLines( cfgFileName, Encoding.GetEncoding("shift_jis") );

				// 行があれば、それらしきファイルを確認
				if ( 0 < lines.Length )
				{
					string exePath = lines[0];

					// The stored path is used only if the exe still exists and its UserFile\Model
					// folder exists; otherwise control falls through to asking the user again.
					if ( File.Exists(exePath) )
					{
						// 選んだexeと同じフォルダをモデルフォルダとして登録.
						string modelsFolder = Path.GetDirectoryName( exePath ) + dirName;
						
						if ( Directory.Exists( modelsFolder ) )
						{
							m_pmmBuf.SetSystemModelsFolder( modelsFolder );
							// Returning here skips the prompt and leaves the config file
							// unchanged.
							return;
						}
					}
				}
			}


			// 見つからない => exeを探す
			string msg = "MikuMikuDance.exe の場所を指定してください.";
			// Reached with no config file, an empty one, a stale exe path, or a missing models
			// folder.
			MessageBox.Show( msg, "確認", MessageBoxButtons.OK, MessageBoxIcon.Warning );


			// ファイル選択のダイアログを開いて、ファイルを選択
			using ( OpenFileDialog ofd = new OpenFileDialog() )
			{
				ofd.Filter = "実行ファイル (*.exe)|*.exe|すべてのファイル (*.*)|*.*";

				if ( ofd.ShowDialog() == DialogResult.OK )
				{
					// 選んだexeと同じフォルダをモデルフォルダとして登録.
					string modelsFolder = Path.GetDirectoryName( ofd.FileName ) + dirName;
					// A folder chosen here is registered without the existence check made above.
					// The choice is written to the config file, so the next start can take the
					// early return.
					m_pmmBuf.SetSystemModelsFolder( modelsFolder );

					File.WriteAllLines( cfgFileName, new string[]{ ofd.FileName }, Encoding.GetEncoding("shift_jis") );
					return;
				}
			}


			// Reached only when the exe dialog is cancelled.
			msg = "正常に構成されませんでした.終了します";
			MessageBox.Show( msg, "エラー", MessageBoxButtons.OK, MessageBoxIcon.Warning );
			Close();
		}


		/// <summary>
		/// 表示時の初期化.
		/// </summary>
		private void PmmSplitForm_Shown( object sender, EventArgs e )
		{
			try
			{
				// Running from Shown means the prompts appear once the form is on screen; any
				// exception from the setup is swallowed.
				SetupMMDPath();
			}
			catch( Exception )
			{}
		}





		///////////////////////////////////////////////////////////
		/*
		 * データの初期化.
		 */

		/// <summary>
		/// フォームの値をクリア.
		/// </summary>
		void ClearForm()
		{
			// Raised before resetting the controls, so the flag, BMP and WAV checkbox handlers
			// ignore the changes instead of copying false into m_pmmBuf; the finally block lowers
			// it even if a reset throws.
			m_initFlag = true;

			try
			{
				// チェックボックス
				chkFlag1_Header.Checked				= false;
				chkFlag2_Model.Checked				= false;
				chkFlag3_Camera.Checked				= false;
				chkFlag4_Light.Checked				= false;
				chkFlag5_Acs.Checked				= false;
				chkFlag6_Frame.Checked				= false;
				chkFlag7_Wav.Checked				= false;
				chkFlag8_Avi.Checked				= false;
				chkFlag9_Bmp.Checked				= false;
				chkFlag10_View.Checked				= false;
				chkFlag11_DefaultOk.Checked			= false;
				chkFlag12_Ap1.Checked				= false;
				chkFlag13_Ap2.Checked				= false;
				chkFlag14_Ap3.Checked				= false;
				chkFlag15_Ap4.Checked				= false;
				chkFlag16_Ap5.Checked				= false;
				chkFlag17_Ap0Rest.Checked			= false;


				// モデルページ
				txtModelPath.Text					= "";
				txtModelName.Text					= "";
				txtFrameModelName.Text				= "";
				// Clearing the list also drops its selection; the selection handler ignores index
				// -1.
				lstModel.Items.Clear					();

				lblModelID.Text						= "-";
				lblModelIndex.Text					= "-";
				chkModelVisible.Checked				= false;
				chkModelAddition.Checked			= false;

				lblModelBoneCount.Text				= "-";
				lblModelSkinCount.Text				= "-";
				lblModelIKCount.Text				= "-";

				lblBoneKeyCount.Text				= "-";
				lblSkinKeyCount.Text				= "-";
				lblVisibleKeyCount.Text				= "-";
				lblMotionLastFrame.Text				= "-";

				// アクセ／カメラ／照明ページ
				txtAcsPath.Text						= "";
				txtAcsName.Text						= "";
				txtFrameAcsName.Text				= "";
				lstAcs.Items.Clear						();

				lblAcsID.Text						= "-";
				lblAcsIndex.Text					= "-";
				lblAcsKeyCount.Text					= "-";
				chkAcsAddition.Checked				= false;

				lblCameraKeyCount.Text				= "-";
				lblLightKeyCount.Text				= "-";


				// 背景／音関連ページ
				txtWavPath.Text						= "";
				txtBmpPath.Text						= "";
				txtAviPath.Text						= "";

				// Position boxes reset to the same two-decimal form that InitializeParameter
				// writes.
				txtBmpPosX.Text						= "0.00";
				txtBmpPosY.Text						= "0.00";
				txtBmpPosZ.Text						= "0.00";
				txtAviPosX.Text						= "0.00";
				txtAviPosY.Text						= "0.00";
				txtAviPosZ.Text						= "0.00";
				

				// 状態ページ
				lblRestBufferCount.Text				= "0";
			}
			catch( Exception )
			{}
			finally
			{
				m_initFlag = false;
			}
		}



		/// <summary>
		/// ファイルの読み込み.
		/// </summary>
		private void LoadPmm( string path )
		{
			// sIndex picks the tab shown afterwards. The designer adds the tabs in the order
			// state, model, accessory/camera/light, background/sound, so 1 is the model page after
			// a good load and 0 is the state page after a failed read or fill.
			int sIndex = 1;

			try
			{
				// 初期化
				ClearForm();


				// pmmを読み込む
				m_pmmBuf.Clear();
				// Copied before FromFile, so the menu check decides how this read treats the file.
				m_pmmBuf.ForcedVerify = MenuItem_ForceVerify.Checked;

				m_pmmBuf.FromFile( path );
				// m_pmmPath changes only after a successful read; it becomes the default name in
				// later open and save dialogs.
				m_pmmPath = path;
			}
			catch
			{
				// 読み込み失敗
				MessageBox.Show("正常に読み込めませんでした.", "エラー", MessageBoxButtons.OK, MessageBoxIcon.Warning);
				sIndex = 0;
			}


			// Formの値を読み込んだバッファに従って対応させる
			if ( ! InitializeParameter() )
			{
				// 読み込み失敗
				sIndex = 0;
			}


			// モデル情報か、状態の情報を表示
			tabControl1.SelectedIndex = sIndex;
		}


		/// <summary>
		/// 読み込んだバッファを展開.
		/// </summary>
		bool InitializeParameter()
		{
			// Raised so SetLoadFlags can set the checkboxes without Event_Flags_CheckedChanged
			// writing them back into m_pmmBuf.Flags.
			m_initFlag = true;
			bool rc = false;

			try
			{
				// This also runs after a failed FromFile, so the state page then shows the flags
				// of the partly filled buffer.
				SetLoadFlags();
				InitializeModelList();

				// カメラ／照明キー数
				lblCameraKeyCount.Text = (m_pmmBuf.CameraKeys.Length + 1).ToString();
				// Both counts add one to the length of the stored key array, so a CameraKeys array
				// of 4 shows as 5; the accessory and visibility key counts get the same +1.
				lblLightKeyCount.Text = (m_pmmBuf.LightKeys.Length + 1).ToString();
				

				InitializeAcsList();


				// 文字列バッファ
				txtWavPath.Text = m_pmmBuf.WavPath;
				txtAviPath.Text = m_pmmBuf.AviPath;
				txtBmpPath.Text = m_pmmBuf.BmpPath;


				// The "0.00" format rounds to two decimals, so 1.234 shows as 1.23.
				const string format				= "0.00";

				// BMP位置
				txtBmpPosX.Text					= m_pmmBuf.BmpPosition.X.ToString( format );
				txtBmpPosY.Text					= m_pmmBuf.BmpPosition.Y.ToString( format );
				txtBmpPosZ.Text					= m_pmmBuf.BmpPosition.Z.ToString( format );


				// AVI位置
				txtAviPosX.Text					= m_pmmBuf.AviPosition.X.ToString( format );
				txtAviPosY.Text					= m_pmmBuf.AviPosition.Y.ToString( format );
				txtAviPosZ.Text					= m_pmmBuf.AviPosition.Z.ToString( format );

				// rc becomes true only if every step above finished; any exception leaves it
				// false, and LoadPmm then shows the state page.
				rc = true;
			}
			catch( Exception )
			{
				MessageBox.Show("初期化に失敗しました.", "エラー", MessageBoxButtons.OK, MessageBoxIcon.Warning);
			}
			finally
			{
				m_initFlag = false;
			}


			return rc;
		}



		/// <summary>
		/// フラグ情報の反映.
		/// </summary>
		void SetLoadFlags()
		{
			// 必須項目
			chkFlag1_Header.Checked						= m_pmmBuf.Flags.Header;
			// Each checkbox mirrors one flag of m_pmmBuf.Flags. Callers decide through m_initFlag
			// whether the CheckedChanged events raised here reach the buffer.
			chkFlag2_Model.Checked						= m_pmmBuf.Flags.Model;
			chkFlag3_Camera.Checked						= m_pmmBuf.Flags.Camera;
			chkFlag4_Light.Checked						= m_pmmBuf.Flags.Light;
			chkFlag5_Acs.Checked						= m_pmmBuf.Flags.Acs;
			chkFlag6_Frame.Checked						= m_pmmBuf.Flags.FrameWindow;
			chkFlag7_Wav.Checked						= m_pmmBuf.Flags.Wav;
			chkFlag8_Avi.Checked						= m_pmmBuf.Flags.Avi;
			chkFlag9_Bmp.Checked						= m_pmmBuf.Flags.Bmp;
			chkFlag10_View.Checked						= m_pmmBuf.Flags.ViewInfo;
			chkFlag11_DefaultOk.Checked					= m_pmmBuf.Flags.DefaultOK;

			// 追加項目
			chkFlag12_Ap1.Checked						= m_pmmBuf.Flags.Ap1_DrawOrder;
			chkFlag13_Ap2.Checked						= m_pmmBuf.Flags.Ap2_EdgeOld;
			chkFlag14_Ap3.Checked						= m_pmmBuf.Flags.Ap3_ModelEdge;
			chkFlag15_Ap4.Checked						= m_pmmBuf.Flags.Ap4_Physics;
			chkFlag16_Ap5.Checked						= m_pmmBuf.Flags.Ap5_SelfShadow;
			chkFlag17_Ap0Rest.Checked					= m_pmmBuf.Flags.Ap_Others;
			// The label next to the remainder checkbox shows RestBuffer.Length.
			lblRestBufferCount.Text						= m_pmmBuf.RestBuffer.Length.ToString();
		}


		/// <summary>
		/// モデルリストの初期化.
		/// </summary>
		void InitializeModelList()
		{
			// Entries are sorted by ID, so list position i holds the i-th smallest ID and
			// m_modelIDList[i].Index gives that model's position in m_pmmBuf.Models; every handler
			// turns a list selection into a model through this map.
			m_modelIDList = IndexID.CreateModelIDList( m_pmmBuf );
			IndexID.SortID( m_modelIDList );

			lstModel.Items.Clear();

			int count = 0;
			foreach( IndexID indexID in m_modelIDList )
			{
				// The prefix is the list position, not the ID: models with IDs 1, 2 and 3 are
				// listed as "00 : name", "01 : name" and "02 : name".
				lstModel.Items.Add( count.ToString("00") + " : " + m_pmmBuf.Models[indexID.Index].ModelName );
				++count;
			}

			// モデル数
			lblModelCount.Text = m_modelIDList.Count.ToString();
		}


		/// <summary>
		/// アクセリストの初期化.
		/// </summary>
		void InitializeAcsList()
		{
			// Same scheme as the model list, keyed on AcsID, where IDs start at 0.
			m_acsIDList = IndexID.CreateAcsIDList( m_pmmBuf );
			IndexID.SortID( m_acsIDList );

			lstAcs.Items.Clear();

			int count = 0;
			foreach( IndexID indexID in m_acsIDList )
			{
				lstAcs.Items.Add( count.ToString("00") + " : " + m_pmmBuf.Acses[indexID.Index].AcsName );
				++count;
			}

			// アクセ数
			lblAcsCount.Text = m_acsIDList.Count.ToString();
		}





		///////////////////////////////////////////////////////////
		/*
		 * ファイル開く.
		 */

		/// <summary>
		/// ファイルを開く.
		/// </summary>
		private void MenuItem_Open_Click( object sender, EventArgs e )
		{
			try
			{
				// ファイルを選択するダイアログを開いて、パスを取得
				using ( OpenFileDialog ofd = new OpenFileDialog() )
				{
					// Seeding FileName with the last loaded path opens the dialog on that file.
					ofd.FileName = m_pmmPath;
					ofd.Filter = m_pmmFilter;

					// 開く
					if ( ofd.ShowDialog() == DialogResult.OK )
					{
						LoadPmm( ofd.FileName );
					}
				}
			}
			catch( Exception )
			{}
		}


		/// <summary>
		/// ファイルを開く(強制解析).
		/// </summary>
		private void MenuItem_ForceOpen_Click( object sender, EventArgs e )
		{
			try
			{
				// ファイルを選択するダイアログを開いて、パスを取得
				using ( OpenFileDialog ofd = new OpenFileDialog() )
				{
					ofd.FileName = m_pmmPath;
					ofd.Filter = m_pmmFilter;

					// 開く
					if ( ofd.ShowDialog() == DialogResult.OK )
					{
						// 解析モードの指定に関わらず強制解析で読み込む
						bool forcedVerify = MenuItem_ForceVerify.Checked;
						// The menu check is forced on only for the duration of LoadPmm, which
						// copies it into ForcedVerify; the user's own setting is restored
						// afterwards.
						MenuItem_ForceVerify.Checked = true;
						LoadPmm( ofd.FileName );
						MenuItem_ForceVerify.Checked = forcedVerify;
					}
				}
			}
			catch( Exception )
			{}
		}






		///////////////////////////////////////////////////////////
		/*
		 * ドラッグ＆ドロップ.
		 */


		/// <summary>
		/// ドラッグ＆ドロップイベント.
		/// </summary>
		private void Event_DragEnter( object sender, DragEventArgs e )
		{
			// ファイルならコピーを受け付ける
			if( e.Data.GetDataPresent(DataFormats.FileDrop) )
			{
				// コピーを出来るように
				e.Effect = DragDropEffects.Copy;
				// Any file is accepted here; Event_DragDrop checks the extension and ignores
				// unknown types.
				return;
			}


			e.Effect = DragDropEffects.None;
		}

		/// <summary>
		/// ファイルをドロップ.
		/// </summary>
		private void Event_DragDrop( object sender, DragEventArgs e )
		{
			try
			{
				// 配列でドロップしたファイル(フォルダ)名を取得
				string[] fileNames = (string[])e.Data.GetData( DataFormats.FileDrop, false );


				// 開くのは1つのファイルのみとします
				string filePath = fileNames[0]; 

				// 拡張子
				string ex = Path.GetExtension( filePath ).ToLower();


				// PMM読み込み
				if ( ex == ".pmm" )
				{
					// Only the first of several dropped files is used. Its extension is compared
					// in lower case, so SCENE.PMM also loads.
					LoadPmm( filePath );
				}

				// PMD選択
				// 現在選択中のモデルの入れ替え
				else if ( ex == ".pmd" )
				{
					// A pmd drop acts only on the model page (tab index 1) with a model selected,
					// and only after the user confirms.
					if ( tabControl1.SelectedIndex == 1 && 0 <= lstModel.SelectedIndex )
					{
						string msg = "モデルを強制的に入れ替えますか？";
						if ( MessageBox.Show( msg, "確認", MessageBoxButtons.YesNo, MessageBoxIcon.Question ) == DialogResult.Yes )
						{
							ReplaceModel( filePath );
						}
					}
				}

				// WAV
				else if ( ex == ".wav" )
				{
					// WAV, BMP and AVI drops act only on the background/sound page (tab index 3).
					// The path is put in the box and applied through the Enter handler, as if
					// typed.
					if ( tabControl1.SelectedIndex == 3 )
					{
						txtWavPath.Text = filePath;
						Event_TextKeyDown( txtWavPath, new KeyEventArgs(Keys.Return) );
					}
				}

				// BMP
				else if ( ex == ".bmp" )
				{
					if ( tabControl1.SelectedIndex == 3 )
					{
						txtBmpPath.Text = filePath;
						Event_TextKeyDown( txtBmpPath, new KeyEventArgs(Keys.Return) );
					}
				}

				// AVI
				else if ( ex == ".avi" )
				{
					if ( tabControl1.SelectedIndex == 3 )
					{
						txtAviPath.Text = filePath;
						Event_TextKeyDown( txtAviPath, new KeyEventArgs(Keys.Return) );
					}
				}

				// X
				else if ( ex == ".x" )
				{
					// X files act only on the accessory page (tab index 2) and replace the path of
					// the selected accessory through the Enter handler.
					if ( tabControl1.SelectedIndex == 2 )
					{
						txtAcsPath.Text = filePath;
						Event_TextKeyDown( txtAcsPath, new KeyEventArgs(Keys.Return) );
					}
				}
			}
			catch
			{}
		}




		///////////////////////////////////////////////////////////
		/*
		 * ファイルを保存.
		 */

		/// <summary>
		/// ファイルを保存.
		/// </summary>
		void SavePmm( string path )
		{
			try
			{
				// 必須項目が正常でなければ保存しない
				if ( m_pmmBuf == null || ! m_pmmBuf.Flags.DefaultOK )
				{
					// Saving is refused while Flags.DefaultOK is false. Checking that box on the
					// state page sets it and marks every required item as loaded.
					string msg = "現在のpmmデータは保存できません.";
					MessageBox.Show( msg, "エラー", MessageBoxButtons.OK, MessageBoxIcon.Warning );
					return;
				}


				// バイナリ作って出力
				byte[] bin = m_pmmBuf.ToBytes();

				// Failures in ToBytes or WriteAllBytes land in the catch below and are reported;
				// nothing is written if ToBytes throws.
				File.WriteAllBytes( path, bin );

			}
			catch( Exception )
			{
				MessageBox.Show("保存に失敗しました.", "エラー", MessageBoxButtons.OK, MessageBoxIcon.Warning);
			}
		}


		/// <summary>
		/// 別名で保存.
		/// </summary>
		private void MenuItem_SaveAs_Click( object sender, EventArgs e )
		{
			try
			{
				// ファイルを保存するダイアログを開いて、パスを取得
				using ( SaveFileDialog sfd = new SaveFileDialog() )
				{
					// The dialog defaults to the loaded file's path, so confirming it unchanged
					// overwrites that file.
					sfd.FileName = m_pmmPath;
					sfd.Filter = m_pmmFilter;
					sfd.AddExtension = true;

					if( sfd.ShowDialog() == DialogResult.OK )
					{
						SavePmm( sfd.FileName );
					}
				}
			}
			catch( Exception )
			{}
		}





		/// <summary>
		/// モデルのIDを変更.
		/// </summary>
		void SwapModel( int id1, int id2 )
		{
			// index1 and index2 start at 0, so an ID not found in Models is treated as array
			// position 0; with duplicate IDs the last match wins.
			int index1 = 0, index2 = 0;
			for( int i = 0; i < m_pmmBuf.Models.Length; ++i )
			{
				if ( m_pmmBuf.Models[i].ModelID == id1 ) { index1 = i; }
				if ( m_pmmBuf.Models[i].ModelID == id2 ) { index2 = i; }
			}


			//モデルID
			m_pmmBuf.Models[index1].ModelID						= (byte) id2;
			// Only the ModelID bytes are exchanged and the records stay at their array positions;
			// the list changes order because it is sorted by ID.
			m_pmmBuf.Models[index2].ModelID						= (byte) id1;


			// モデル名
			PmmBuf_BufText windowName = m_pmmBuf.ModelWindowNames[id1 - 1];
			// Model IDs start at 1, so ID n keeps its window name in slot n - 1: swapping IDs 2
			// and 3 swaps ModelWindowNames[1] and [2].
			m_pmmBuf.ModelWindowNames[id1 - 1]					= m_pmmBuf.ModelWindowNames[id2 - 1];
			m_pmmBuf.ModelWindowNames[id2 - 1]					= windowName;
			
		}


		/// <summary>
		/// 右クリックメニューを開く.
		/// </summary>
		private void cmModel_Opening( object sender, CancelEventArgs e )
		{
			try
			{
				int selectedIndex = lstModel.SelectedIndex;
				// Opening is cancelled when nothing is selected; the enabling below still runs.
				if ( selectedIndex < 0 ) { e.Cancel = true; }

				MenuItem_ModelUp.Enabled = true;
				MenuItem_ModelDown.Enabled = true;


				// 表示切替 - 上下移動
				if ( selectedIndex == 0 )
				{
					// In a one-item list the first branch wins, so Up is disabled and Down stays
					// enabled; MenuItem_ModelDown_Click then returns on its own bound check.
					MenuItem_ModelUp.Enabled = false;
				}
				else if ( selectedIndex == lstModel.Items.Count - 1 )
				{
					MenuItem_ModelDown.Enabled = false;
				}
			}
			catch( Exception )
			{}
		}


		/// <summary>
		/// モデルを上へ移動.
		/// </summary>
		private void MenuItem_ModelUp_Click( object sender, EventArgs e )
		{
			try
			{
				int selectedIndex = lstModel.SelectedIndex;
				// The guard repeats the menu's rule that the first entry has nothing above it.
				if ( selectedIndex < 0 || selectedIndex == 0 ) { return; }


				// モデルの位置入れ替え
				SwapModel( m_modelIDList[selectedIndex-1].ID, m_modelIDList[selectedIndex].ID );


				// 再表示
				InitializeModelList();
				// The rebuild loses the selection, so it is set to the new position: the moved
				// model stays selected, and SelectedIndexChanged refreshes the panel.
				lstModel.SelectedIndex = selectedIndex-1;
			}
			catch( Exception )
			{}
		}


		/// <summary>
		/// モデルを下へ移動.
		/// </summary>
		private void MenuItem_ModelDown_Click( object sender, EventArgs e )
		{
			try
			{
				int selectedIndex = lstModel.SelectedIndex;
				if ( selectedIndex < 0 || lstModel.Items.Count - 1 <= selectedIndex ) { return; }


				// モデルの位置入れ替え
				SwapModel( m_modelIDList[selectedIndex].ID, m_modelIDList[selectedIndex + 1].ID );


				// 再表示
				InitializeModelList();
				// The selection follows the model one place down.
				lstModel.SelectedIndex = selectedIndex + 1;
			}
			catch( Exception )
			{}
		}


		/// <summary>
		/// モデルの選択が変更された.
		/// </summary>
		private void lstModel_SelectedIndexChanged( object sender, EventArgs e )
		{
			try
			{
				// Index -1 occurs while the list is cleared or rebuilt, and those events are
				// ignored.
				if ( lstModel.SelectedIndex < 0 ) { return; }
				SelectModel( lstModel.SelectedIndex );
			}
			catch( Exception )
			{}
		}


		/// <summary>
		/// IDのPMXを依存なく特定.
		/// </summary>
		PmmBuf_Model GetModel_FromIndex( int index )
		{
			// Looks up the model by the ID stored in the map rather than by the stored Index.
			// Array.Find returns null when no model has that ID, and an index outside
			// m_modelIDList throws.
			int id = m_modelIDList[index].ID;
			return Array.Find( m_pmmBuf.Models, (PmmBuf_Model m) => { return m.ModelID == id; } );
		}


		/// <summary>
		/// モデルの情報を表示.
		/// </summary>
		void SelectModel( int selectedIndex )
		{
			// 範囲外なら何もしない
			if ( selectedIndex < 0 ) { return; }


			PmmBuf_Model model = GetModel_FromIndex( selectedIndex );
			// A null model leaves the panel showing the previous values.
			if ( model == null ) { return; }


			// モデルパス情報を表示
			{
				// モデルパス
				txtModelPath.Text = model.ModelPath;

				// 名前
				txtModelName.Text = model.ModelName;
				// Window names are read by list position; when IDs run 1..n without gaps, this is
				// the same slot as ModelID - 1, which SwapModel and ReplaceModel use.
				txtFrameModelName.Text = m_pmmBuf.ModelWindowNames[(selectedIndex)].Name;


				// ID
				lblModelID.Text = model.ModelID.ToString();
				lblModelIndex.Text = model.ModelIndex.ToString();


				// 表示状態
				chkModelVisible.Checked = model.Display > 0;


				// ボーン・表情・IK数
				lblModelBoneCount.Text = model.BoneCount.ToString();

				lblModelSkinCount.Text = model.SkinCount.ToString();
				lblModelIKCount.Text = model.IKCount.ToString();


				// キー数
				lblBoneKeyCount.Text = (model.BoneInitKeys.Length + model.BoneKeyCount).ToString();
				// Like the bone count above, the skin key count adds the initial keys to the
				// stored count (3 initial keys and a count of 20 show 23); the visibility count
				// adds a fixed 1.
				lblSkinKeyCount.Text = (model.SkinInitKeys.Length + model.SkinKeyCount).ToString();
				lblVisibleKeyCount.Text = (1 + model.VisibleKeyCount).ToString();
				lblMotionLastFrame.Text = model.LastFrame.ToString();


				// 加算
				chkModelAddition.Checked = false;
				// Per-model addition flags are optional. When the array is null or empty the box
				// stays unchecked, and an index past its end is swallowed by the inner try.
				if ( m_pmmBuf.AdditionFlags_Model != null && 0 < m_pmmBuf.AdditionFlags_Model.Length )
				{
					try { chkModelAddition.Checked = 0 < m_pmmBuf.AdditionFlags_Model[selectedIndex]; } catch {}
				}
			}
		}


		/// <summary>
		/// 配列から指定した箇所の要素を削除.
		/// </summary>
		T[] RemoveAtFromArray<T>( T[] arr, int index )
		{
			// Copies into a list, removes the element and returns a new array, leaving the passed
			// array untouched; an index outside the array throws ArgumentOutOfRangeException.
			List<T> list = new List<T>( arr );

			list.RemoveAt( index );
			return list.ToArray();
		}


		/// <summary>
		/// モデルを削除.
		/// 
		/// #WARN : IDで配列のどこかに入っているはずだ！　は危険です.
		/// </summary>
		void RemoveModel( int id )
		{
			// モデルのID番地を特定
			int index = 0;
			// index starts at 0, so an ID with no match removes the model at array position 0;
			// with several matches the last one wins.
			for( int i = 0; i < m_pmmBuf.Models.Length; ++i )
			{
				if ( m_pmmBuf.Models[i].ModelID == id ) { index = i; }
			}


			// ID群
			for ( int i = 0; i < m_pmmBuf.Models.Length; ++i )
			{
				// IDs above the removed one drop by one so the rest stay contiguous: removing ID 2
				// from 1, 2, 3, 4 leaves 1, 2, 3. The strict comparison leaves the removed model's
				// own ID unchanged before it is cut out.
				if ( m_pmmBuf.Models[i].ModelID > id ) { --m_pmmBuf.Models[i].ModelID; }
			}

			m_pmmBuf.Models										= RemoveAtFromArray( m_pmmBuf.Models, index );

			// インデックス番号
			for ( int i = 0; i < m_pmmBuf.Models.Length; ++i )
			{
				// ModelIndex is rewritten to each model's new array position, truncated to a byte.
				m_pmmBuf.Models[i].ModelIndex					= (byte) i;
			}

			// モデル名
			m_pmmBuf.ModelWindowNames							= RemoveAtFromArray( m_pmmBuf.ModelWindowNames, id-1 );
			// The window-name removal above goes by ID (slot id - 1), while the optional per-model
			// arrays below go by array index; ModelCount drops by one alongside.
			--m_pmmBuf.ModelCount;


			// 加算有無
			if ( m_pmmBuf.AdditionFlags_Model != null && 0 < m_pmmBuf.AdditionFlags_Model.Length )
			{
				// Each optional per-model array is trimmed only when present and non-empty, so
				// buffers without that section are left as they are.
				m_pmmBuf.AdditionFlags_Model					= RemoveAtFromArray( m_pmmBuf.AdditionFlags_Model, index );
			}


			// エッジ幅
			if ( m_pmmBuf.EdgeValue_Models != null && 0 < m_pmmBuf.EdgeValue_Models.Length )
			{
				m_pmmBuf.EdgeValue_Models						= RemoveAtFromArray( m_pmmBuf.EdgeValue_Models, index );
			}


			// セルフシャドウ
			if ( m_pmmBuf.SelfShadowFlags != null && 0 < m_pmmBuf.SelfShadowFlags.Length )
			{
				m_pmmBuf.SelfShadowFlags						= RemoveAtFromArray( m_pmmBuf.SelfShadowFlags, index );
			}


			// 描き直し
			InitializeModelList();
		}



		/// <summary>
		/// モデルを削除.
		/// </summary>
		private void MenuItem_ModelRemove_Click( object sender, EventArgs e )
		{
			try
			{
				int selectedIndex = lstModel.SelectedIndex;
				if ( selectedIndex < 0 ) { return; }


				// The ID comes from the sorted map; RemoveModel rebuilds the list, which leaves
				// nothing selected.
				RemoveModel( m_modelIDList[selectedIndex].ID );
			}
			catch( Exception )
			{}
		}


		/// <summary>
		/// IDのPMXを依存なく特定.
		/// </summary>
		PmmBuf_Acs GetAcs_FromIndex( int index )
		{
			// Same lookup as GetModel_FromIndex, keyed on AcsID.
			int id = m_acsIDList[index].ID;
			return Array.Find( m_pmmBuf.Acses, (PmmBuf_Acs acs) => { return acs.AcsID == id; } );
		}


		/// <summary>
		/// アクセの情報を表示.
		/// </summary>
		void SelectAcs( int selectedIndex )
		{
			// 範囲外なら何もしない
			if ( selectedIndex < 0 ) { return; }


			PmmBuf_Acs acs = GetAcs_FromIndex( selectedIndex );
			if ( acs == null ) { return; }


			// パス
			txtAcsPath.Text = acs.AcsPath;


			// 名前
			txtAcsName.Text = acs.AcsName;
			// Accessory window names are indexed from 0 by ID, so when IDs run 0..n-1 the list
			// position is also the slot that SwapAcs and RemoveAcs use.
			txtFrameAcsName.Text = m_pmmBuf.AcsWindowNames[selectedIndex].Name;


			// キー数
			lblAcsID.Text = acs.AcsID.ToString();
			lblAcsIndex.Text = acs.AcsIndex.ToString();
			// Shows AcsKeyCount plus one: a count of 7 shows as 8.
			lblAcsKeyCount.Text = (acs.AcsKeyCount + 1).ToString();


			// 加算
			chkAcsAddition.Checked = false;
			// The accessory addition flags are optional like the model ones and are read by list
			// position.
			if ( m_pmmBuf.AdditionFlags_Acs != null && 0 < m_pmmBuf.AdditionFlags_Acs.Length )
			{
				try { chkAcsAddition.Checked = 0 < m_pmmBuf.AdditionFlags_Acs[selectedIndex]; } catch {}
			}
		}


		/// <summary>
		/// アクセの選択が変更された.
		/// </summary>
		private void lstAcs_SelectedIndexChanged( object sender, EventArgs e )
		{
			try
			{
				if ( lstAcs.SelectedIndex < 0 ) { return; }
				SelectAcs( lstAcs.SelectedIndex );
			}
			catch( Exception )
			{}
		}


		/// <summary>
		/// アクセのIDを入れ替え.
		/// </summary>
		void SwapAcs( int id1, int id2 )
		{
			// Same search as SwapModel, on AcsID; a missing ID falls back to position 0.
			int index1 = 0, index2 = 0;
			for( int i = 0; i < m_pmmBuf.Acses.Length; ++i )
			{
				if ( m_pmmBuf.Acses[i].AcsID == id1 ) { index1 = i; }
				if ( m_pmmBuf.Acses[i].AcsID == id2 ) { index2 = i; }
			}


			//アクセサリID
			m_pmmBuf.Acses[index1].AcsID						= (byte) id2;
			m_pmmBuf.Acses[index2].AcsID						= (byte) id1;


			// アクセサリ名
			PmmBuf_BufText windowName = m_pmmBuf.AcsWindowNames[id1];
			// Accessory IDs start at 0, so window names are swapped at slots id1 and id2 directly,
			// without the -1 used for models.
			m_pmmBuf.AcsWindowNames[id1]						= m_pmmBuf.AcsWindowNames[id2];
			m_pmmBuf.AcsWindowNames[id2]						= windowName;
			
		}


		/// <summary>
		/// 右クリックメニューを開く.
		/// </summary>
		private void cmAcs_Opening( object sender, CancelEventArgs e )
		{
			try
			{
				int selectedIndex = lstAcs.SelectedIndex;
				// Same menu rules as cmModel_Opening, applied to the accessory list.
				if ( selectedIndex < 0 ) { e.Cancel = true; }

				MenuItem_AcsUp.Enabled = true;
				MenuItem_AcsDown.Enabled = true;


				// 表示切替 - 上下移動
				if ( selectedIndex == 0 )
				{
					MenuItem_AcsUp.Enabled = false;
				}
				else if ( selectedIndex == lstAcs.Items.Count - 1 )
				{
					MenuItem_AcsDown.Enabled = false;
				}
			}
			catch( Exception )
			{}
		}


		/// <summary>
		/// アクセを上へ移動.
		/// </summary>
		private void MenuItem_AcsUp_Click( object sender, EventArgs e )
		{
			try
			{
				int selectedIndex = lstAcs.SelectedIndex;
				if ( selectedIndex < 0 || selectedIndex == 0 ) { return; }


				// アクセの位置入れ替え
				SwapAcs( m_acsIDList[selectedIndex-1].ID, m_acsIDList[selectedIndex].ID );


				// 再表示
				InitializeAcsList();
				// The selection follows the moved accessory.
				lstAcs.SelectedIndex = selectedIndex-1;
			}
			catch( Exception )
			{}
		}


		/// <summary>
		/// アクセを下へ移動.
		/// </summary>
		private void MenuItem_AcsDown_Click( object sender, EventArgs e )
		{
			try
			{
				int selectedIndex = lstAcs.SelectedIndex;
				if ( selectedIndex < 0 || lstAcs.Items.Count - 1 <= selectedIndex ) { return; }


				// アクセの位置入れ替え
				SwapAcs( m_acsIDList[selectedIndex].ID, m_acsIDList[selectedIndex + 1].ID );


				// 再表示
				InitializeAcsList();
				lstAcs.SelectedIndex = selectedIndex + 1;
			}
			catch( Exception )
			{}
		}


		/// <summary>
		/// アクセを削除.
		/// 
		/// #WARN : IDで配列のどこかに入っているはずだ！　は危険です.
		/// </summary>
		void RemoveAcs( int id )
		{
			// アクセのID番地を特定
			int index = 0;
			// Mirrors RemoveModel with IDs that start at 0: removing ID 1 from 0, 1, 2 leaves 0,
			// 1, and the window name goes at slot id rather than id - 1.
			for( int i = 0; i < m_pmmBuf.Acses.Length; ++i )
			{
				if ( m_pmmBuf.Acses[i].AcsID == id ) { index = i; }
			}


			// ID群
			for ( int i = 0; i < m_pmmBuf.Acses.Length; ++i )
			{
				if ( m_pmmBuf.Acses[i].AcsID > id ) { --m_pmmBuf.Acses[i].AcsID; }
			}

			// 要素削除
			m_pmmBuf.Acses = RemoveAtFromArray( m_pmmBuf.Acses, index );


			// インデックス番号
			for ( int i = 0; i < m_pmmBuf.Acses.Length; ++i )
			{
				m_pmmBuf.Acses[i].AcsIndex						= (byte) i;
			}

			// アクセ名
			m_pmmBuf.AcsWindowNames								= RemoveAtFromArray( m_pmmBuf.AcsWindowNames, id );
			// Of the optional arrays, only the addition flags are trimmed for accessories.
			--m_pmmBuf.AcsCount;


			// 加算有無
			if ( m_pmmBuf.AdditionFlags_Acs != null && 0 < m_pmmBuf.AdditionFlags_Acs.Length )
			{
				m_pmmBuf.AdditionFlags_Acs						= RemoveAtFromArray( m_pmmBuf.AdditionFlags_Acs, index );
			}


			// 描き直し
			InitializeAcsList();
		}



		/// <summary>
		/// アクセを削除.
		/// </summary>
		private void MenuItem_AcsRemove_Click( object sender, EventArgs e )
		{
			try
			{
				int selectedIndex = lstAcs.SelectedIndex;
				if ( selectedIndex < 0 ) { return; }


				RemoveAcs( m_acsIDList[selectedIndex].ID );
			}
			catch( Exception )
			{}
		}







		///////////////////////////////////////////////////////////
		/*
		 * 情報の更新.
		 */


		/// <summary>
		/// テキストボックス内でEnter検出.
		/// </summary>
		void Event_TextKeyDown( object sender, KeyEventArgs e )
		{
			try
			{
				// Keys.Return and Keys.Enter are the same value, so the calls made in code with
				// either name pass this check.
				if ( e.KeyCode != Keys.Return ) { return; }


				// テキストボックスで全部のイベントを置き換え
				TextBox txtBox = sender as TextBox;
				if ( txtBox == null ) { return; }



				// モデルパス
				if ( txtBox == txtModelPath )
				{
					// The model path can't be edited: a warning is shown and the buffer is
					// unchanged.
					MessageBox.Show( "未実装の機能です.", "エラー", MessageBoxButtons.OK, MessageBoxIcon.Warning );
				}
				// モデル名
				else if ( txtBox == txtModelName )
				{
					int selectedIndex = lstModel.SelectedIndex;
					if ( selectedIndex < 0 ) { return; }

					// If no model has the mapped ID, GetModel_FromIndex returns null, and the
					// assignment throws into the catch below without changing anything.
					GetModel_FromIndex( selectedIndex ).ModelName = txtModelName.Text;
					// The rebuild shows the new name in the list and drops the selection, which is
					// then restored to keep the same model in the panel.
					InitializeModelList();
					lstModel.SelectedIndex = selectedIndex;
				}
				// モデル登録名
				else if ( txtBox == txtFrameModelName )
				{
					int selectedIndex = lstModel.SelectedIndex;
					if ( selectedIndex < 0 ) { return; }

					// The window name is written at the list position, the slot SelectModel reads.
					m_pmmBuf.ModelWindowNames[selectedIndex].Name = txtFrameModelName.Text;
					InitializeModelList();
					lstModel.SelectedIndex = selectedIndex;
				}


				// アクセパス
				else if ( txtBox == txtAcsPath )
				{
					int selectedIndex = lstAcs.SelectedIndex;
					if ( selectedIndex < 0 ) { return; }

					// Unlike the model path, the accessory path is written into the buffer.
					GetAcs_FromIndex( selectedIndex ).AcsPath = txtAcsPath.Text;
					InitializeAcsList();
					lstAcs.SelectedIndex = selectedIndex;
				}
				// アクセ名
				else if ( txtBox == txtAcsName )
				{
					int selectedIndex = lstAcs.SelectedIndex;
					if ( selectedIndex < 0 ) { return; }

					GetAcs_FromIndex( selectedIndex ).AcsName = txtAcsName.Text;
					InitializeAcsList();
					lstAcs.SelectedIndex = selectedIndex;
				}
				// アクセ登録名
				else if ( txtBox == txtFrameAcsName )
				{
					int selectedIndex = lstAcs.SelectedIndex;
					if ( selectedIndex < 0 ) { return; }

					// Written at the list position, the slot SelectAcs reads.
					m_pmmBuf.AcsWindowNames[selectedIndex].Name = txtFrameAcsName.Text;
					InitializeAcsList();
					lstAcs.SelectedIndex = selectedIndex;
				}


				// WavPath
				else if ( txtBox == txtWavPath )
				{
					// Background paths are stored as typed; nothing here checks that the file
					// exists.
					m_pmmBuf.WavPath = txtWavPath.Text;
				}
				// BMP
				else if ( txtBox == txtBmpPath )
				{
					m_pmmBuf.BmpPath = txtBmpPath.Text;
				}
				// AVIPath
				else if ( txtBox == txtAviPath )
				{
					m_pmmBuf.AviPath = txtAviPath.Text;
				}
			}
			catch( Exception )
			{}
		}


		/// <summary>
		/// BMP表示.
		/// </summary>
		private void chkShowBmp_CheckedChanged( object sender, EventArgs e )
		{
			try
			{
				// Ignored while m_initFlag is raised; otherwise the check state is stored as 1 or
				// 0 in BmpDisp.
				if ( m_initFlag ) { return; }
				m_pmmBuf.BmpDisp = ( chkShowBmp.Checked ) ? (byte) 1 : (byte) 0;
			}
			catch( Exception )
			{}
		}

		/// <summary>
		/// WAV有効.
		/// </summary>
		private void chkEnableWav_CheckedChanged( object sender, EventArgs e )
		{
			try
			{
				// Same pattern, storing 1 or 0 in EnableWav.
				if ( m_initFlag ) { return; }
				m_pmmBuf.EnableWav = ( chkEnableWav.Checked ) ? (byte) 1 : (byte) 0;
			}
			catch( Exception )
			{}
		}


		/// <summary>
		/// 読み込みフラグのBOX変更.
		/// </summary>
		private void Event_Flags_CheckedChanged( object sender, EventArgs e )
		{
			try
			{
				// Returns while ClearForm or InitializeParameter is setting the boxes, so filling
				// the form never rewrites the flags it is showing.
				if ( m_initFlag ) { return; }

				// チェックボックスで全部のイベントを置き換え
				CheckBox chkBox = sender as CheckBox;
				if ( chkBox == null ) { return; }



				// 必須フラグ
				if ( chkBox == chkFlag1_Header ) { m_pmmBuf.Flags.Header = chkBox.Checked; }
				else if ( chkBox == chkFlag2_Model ) { m_pmmBuf.Flags.Model = chkBox.Checked; }
				else if ( chkBox == chkFlag3_Camera ) { m_pmmBuf.Flags.Camera = chkBox.Checked; }
				else if ( chkBox == chkFlag4_Light ) { m_pmmBuf.Flags.Light = chkBox.Checked; }
				else if ( chkBox == chkFlag5_Acs ) { m_pmmBuf.Flags.Acs = chkBox.Checked; }
				else if ( chkBox == chkFlag6_Frame ) { m_pmmBuf.Flags.FrameWindow = chkBox.Checked; }
				else if ( chkBox == chkFlag7_Wav ) { m_pmmBuf.Flags.Wav = chkBox.Checked; }
				else if ( chkBox == chkFlag8_Avi ) { m_pmmBuf.Flags.Avi = chkBox.Checked; }
				else if ( chkBox == chkFlag9_Bmp ) { m_pmmBuf.Flags.Bmp = chkBox.Checked; }
				else if ( chkBox == chkFlag10_View ) { m_pmmBuf.Flags.ViewInfo = chkBox.Checked; }

				// 必須項目がOKなら全て追加
				else if ( chkBox == chkFlag11_DefaultOk )
				{
					// Checking DefaultOK also sets all ten required flags to true; unchecking it
					// clears only DefaultOK and leaves the others as they were.
					m_pmmBuf.Flags.DefaultOK = chkBox.Checked;

					// フラグ正常なら、他も正常化
					if ( m_pmmBuf.Flags.DefaultOK )
					{
						// SetLoadFlags below then re-syncs the boxes. m_initFlag is not raised
						// there, so each box it changes re-enters this handler and writes back the
						// value just read from Flags, and the nested calls end without further
						// changes.
						m_pmmBuf.Flags.Header = true;
						m_pmmBuf.Flags.Model = true;
						m_pmmBuf.Flags.Camera = true;
						m_pmmBuf.Flags.Light = true;
						m_pmmBuf.Flags.Acs = true;
						m_pmmBuf.Flags.FrameWindow = true;
						m_pmmBuf.Flags.Wav = true;
						m_pmmBuf.Flags.Avi = true;
						m_pmmBuf.Flags.Bmp = true;
						m_pmmBuf.Flags.ViewInfo = true;
					}
				}


				// 拡張フラグ
				else if ( chkBox == chkFlag12_Ap1 ) { m_pmmBuf.Flags.Ap1_DrawOrder = chkBox.Checked; }
				else if ( chkBox == chkFlag13_Ap2 ) { m_pmmBuf.Flags.Ap2_EdgeOld = chkBox.Checked; }
				else if ( chkBox == chkFlag14_Ap3 ) { m_pmmBuf.Flags.Ap3_ModelEdge = chkBox.Checked; }
				else if ( chkBox == chkFlag15_Ap4 ) { m_pmmBuf.Flags.Ap4_Physics = chkBox.Checked; }
				else if ( chkBox == chkFlag16_Ap5 ) { m_pmmBuf.Flags.Ap5_SelfShadow = chkBox.Checked; }
				else if ( chkBox == chkFlag17_Ap0Rest ) { m_pmmBuf.Flags.Ap_Others = chkBox.Checked; }


				// フォーム再設定
				SetLoadFlags();
			}
			catch( Exception )
			{}
		}






		///////////////////////////////////////////////////////////
		/*
		 * vmdの出力.
		 */


		/// <summary>
		/// モデルのモーションデータをファイルに出力.
		/// </summary>
		void SaveModelMotion( PmmBuf_Model m, string path )
		{
			// 割り当てが確定していないとボーン名／表情名を取得できないモデルが出る
			// その場合、ファイルだけ出力して、ボーン／表情名が書かれていないファイルが出来ます
			// ユーザーに書き出すか、選択してもらいますか
			if ( m == null ) { return; }
			// When TestModelBuf fails, declining returns before any file is created; accepting
			// writes the file anyway.
			if ( ! PmmBufProc.TestModelBuf( m ) )
			{
				string msg = "モデル情報が読み込めません.ボーン／表情名が正しく出力できませんが継続しますか？";
				if ( MessageBox.Show( msg, "確認", MessageBoxButtons.YesNo, MessageBoxIcon.Question ) != DialogResult.Yes )
				{
					return;
				}
			}


			// バイナリを出力
			PMDEditor.Vmd vmd = PmmBufProc.CreateModelVmd( m );
			// WriteAllBytes replaces any existing file. Exceptions from building or writing reach
			// the calling handler, which reports the failure.
			File.WriteAllBytes( path, vmd.ToBytes() );
		}





		/// <summary>
		/// モデルのモーションを取得.(1つ版)
		/// </summary>
		private void btnGetVmdMotion_Click( object sender, EventArgs e )
		{
			try
			{
				int selectedIndex = lstModel.SelectedIndex;
				if ( selectedIndex < 0 ) { return; }


				// モデル取得
				PmmBuf_Model model = GetModel_FromIndex( selectedIndex );
				if ( model == null ) { return; }


				// 保存先を決める
				using ( SaveFileDialog sfd = new SaveFileDialog() )
				{
					sfd.Filter = m_vmdFilter;
					sfd.AddExtension = true;

					if ( sfd.ShowDialog() == DialogResult.OK )
					{
						// モデルのキー情報を出力
						SaveModelMotion( model, sfd.FileName );
					}
				}
			}
			catch( Exception )
			{
				MessageBox.Show("保存に失敗しました.", "エラー", MessageBoxButtons.OK, MessageBoxIcon.Warning);
			}
		}



		/// <summary>
		/// 全部のモデルのモーションを取得.(S - n版)
		/// </summary>
		private void MenuItem_SaveAllModelMotion_Click( object sender, EventArgs e )
		{
			try
			{
				// 保存先を決める
				using ( SaveFileDialog sfd = new SaveFileDialog() )
				{
					sfd.Filter = m_vmdFilter;
					sfd.AddExtension = true;


					// 保存先が決まったら、モデルごとに別ファイル化して出力
					if ( sfd.ShowDialog() == DialogResult.OK )
					{
						// 拡張子を分離して、後で複数出力
						string basePath = Path.ChangeExtension( sfd.FileName, "" );

						// 末尾のピリオドを調整
						if ( basePath[basePath.Length - 1] == '.' )
						{
							// ChangeExtension with an empty extension can leave a trailing period,
							// which is removed here: dance.vmd becomes dance, and model ID 1 with
							// name A is written to dance_01_A.vmd, because "#00" pads to two
							// digits.
							basePath = basePath.Substring( 0, basePath.Length - 1 );
						}


						// Models are written in array order, not list order. An exception for one
						// model ends the loop, so later models are not written, while declining a
						// TestModelBuf prompt skips only that model.
						int modelCount = m_pmmBuf.Models.Length;

						for ( var i = 0; i < modelCount; ++i )
						{
							PmmBuf_Model model = m_pmmBuf.Models[i];

							// モデルID + モデル名で検索できるように出力
							string modelPath =
							  basePath
							  + "_" + model.ModelID.ToString("#00")
							  + "_" + model.ModelName
							  + ".vmd";

							SaveModelMotion( model, modelPath );
						}
					}
				}
			}
			catch( Exception )
			{
				MessageBox.Show("保存に失敗しました.", "エラー", MessageBoxButtons.OK, MessageBoxIcon.Warning);
			}
		}


		/// <summary>
		/// カメラ／照明モーションを取得.
		/// </summary>
		private void MenuItem_SaveCameraLight_Click( object sender, EventArgs e )
		{
			try
			{
				// 保存先を決める
				using ( SaveFileDialog sfd = new SaveFileDialog() )
				{
					sfd.Filter = m_vmdFilter;
					sfd.AddExtension = true;


					// 保存先が決まったら出力
					if ( sfd.ShowDialog() == DialogResult.OK )
					{
						// カメラ／照明のキー情報を出力
						PMDEditor.Vmd vmd = PmmBufProc.CreateCameraLightVmd( m_pmmBuf );
						
						// Camera and light keys go into a single vmd built from the whole buffer.
						File.WriteAllBytes( sfd.FileName, vmd.ToBytes() );
					}
				}
			}
			catch( Exception )
			{
				MessageBox.Show("保存に失敗しました.", "エラー", MessageBoxButtons.OK, MessageBoxIcon.Warning);
			}
		}








		///////////////////////////////////////////////////////////
		/*
		 * モデルの差し替え.
		 */

		/// <summary>
		/// モデルの差し替えを開始.
		/// </summary>
		private void MenuItem_ReplaceModel_Click( object sender, EventArgs e )
		{
			// 入れ替えるモデルがあるか
			try
			{
				int selectedIndex = lstModel.SelectedIndex;
				// Nothing happens without a selected model; ReplaceModel checks again because drag
				// and drop calls it directly.
				if ( selectedIndex < 0 ) { return; }


				// ファイルを選択するダイアログを開いて、パスを取得
				using ( OpenFileDialog ofd = new OpenFileDialog() )
				{
					ofd.Filter = m_pmdFilter;
					ofd.AddExtension = true;

					// モデル入れ替え
					if ( ofd.ShowDialog() == DialogResult.OK )
					{
						ReplaceModel( ofd.FileName );
					}
				}
			}
			catch( Exception )
			{}
		}


		/// <summary>
		/// 現在選択中のモデルを、指定された情報に差し替え.
		/// </summary>
		void ReplaceModel( string pmdPath )
		{
			int selectedIndex = lstModel.SelectedIndex;
			if ( selectedIndex < 0 ) { return; }


			// PMDファイルを読み込み
			PMDEditor.MMD_Pmd pmd = new PMDEditor.MMD_Pmd();
			// FromFile errors reach the caller; both callers catch them without a message.
			pmd.FromFile( pmdPath );


			// 構造が違い過ぎると成立しない
			PmmBuf_Model model = GetModel_FromIndex( selectedIndex );
			if ( model == null ) { return; }

			// Bone and IK counts are compared directly and the skin count with one added, so a pmd
			// listing 10 skins matches a model SkinCount of 11.
			if ( pmd.BoneList.Count != model.BoneCount || pmd.IKList.Count != model.IKCount ||
				 pmd.SkinList.Count + 1 != model.SkinCount )
			{
				string msg = "モデルの構造(ボーン数／表情数／IK数)が異なりますがよろしいですか？";
				if ( MessageBox.Show( msg, "確認", MessageBoxButtons.YesNo, MessageBoxIcon.Question ) != DialogResult.Yes )
				{
					return;
				}
			}


			// モデルパス置き換え.
			model.ModelName							= pmd.Header.ModelName;
			// Only the name, path and window name change; keys and other per-model data are kept
			// as they were.
			model.ModelPath							= pmdPath;
			// Here the window name slot is ModelID - 1.
			m_pmmBuf.ModelWindowNames[model.ModelID - 1].Name = model.ModelName;


			// 描き直し
			InitializeModelList();
			// Restores the selection lost in the rebuild, so the panel shows the replaced model.
			lstModel.SelectedIndex					= selectedIndex;
		}





		///////////////////////////////////////////////////////////
		/*
		 * 配列番地とIDの組.
		 */

		/// <summary>
		/// 配列のインデックスとIDの組.
		/// </summary>
		class IndexID
		{
			/// <summary>
			/// 配列のインデックス.
			/// </summary>
			public int Index { get; set; }

			/// <summary>
			/// ID.
			/// </summary>
			public int ID { get; set; }


			/// <summary>
			/// 初期化.
			/// </summary>
			public IndexID()
			{}

			/// <summary>
			/// 初期化.
			/// </summary>
			public IndexID( int index, int id )
			{
				Index = index;
				ID = id;
			}


			/// <summary>
			/// ID順に並べ替え.
			/// </summary>
			public static void SortID( List<IndexID> list )
			{
				// Subtraction gives ascending ID order (3 - 1 = 2 puts ID 1 first). The IDs come
				// from byte fields, so the difference cannot overflow; List.Sort does not keep the
				// order of equal IDs.
				list.Sort( ( IndexID a, IndexID b ) => { return a.ID - b.ID; } );
			}


			/// <summary>
			/// モデルのID一覧を作成.
			/// </summary>
			public static List<IndexID> CreateModelIDList( PmmBuf pmmBuf )
			{
				List<IndexID> list = new List<IndexID>();
				for ( int i = 0; i < pmmBuf.Models.Length; ++i )
				{
					// Index records the array position before sorting, so after SortID each entry
					// still points to its model in pmmBuf.Models.
					list.Add( new IndexID( i, pmmBuf.Models[i].ModelID ) );
				}
				return list;
			}


			/// <summary>
			/// アクセのID一覧を作成.
			/// </summary>
			public static List<IndexID> CreateAcsIDList( PmmBuf pmmBuf )
			{
				List<IndexID> list = new List<IndexID>();
				for ( int i = 0; i < pmmBuf.Acses.Length; ++i )
				{
					list.Add( new IndexID( i, pmmBuf.Acses[i].AcsID ) );
				}
				return list;
			}
		}
	}
}
