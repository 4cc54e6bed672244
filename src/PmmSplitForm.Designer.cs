namespace PmmSplitter
{
    partial class PmmSplitForm
    {
        /// <summary>
        /// 必要なデザイナー変数です。
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// 使用中のリソースをすべてクリーンアップします。
        /// </summary>
        /// <param name="disposing">マネージ リソースを破棄する場合は true を指定し、その他の場合は false を指定します。</param>
        protected override void Dispose(bool disposing)
        {
            if ( disposing && ( components != null ) )
            {
                components.Dispose();
            }
            base.Dispose( disposing );
        }

        #region Windows フォーム デザイナーで生成されたコード

        /// <summary>
        /// デザイナー サポートに必要なメソッドです。このメソッドの内容を
        /// コード エディターで変更しないでください。
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(PmmSplitForm));
            this.menuStrip1 = new System.Windows.Forms.MenuStrip();
            this.MenuItem_File = new System.Windows.Forms.ToolStripMenuItem();
            this.MenuItem_Open = new System.Windows.Forms.ToolStripMenuItem();
            this.MenuItem_ForceVerify = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItem3 = new System.Windows.Forms.ToolStripSeparator();
            this.MenuItem_SaveAs = new System.Windows.Forms.ToolStripMenuItem();
            this.MenuItem_Edit = new System.Windows.Forms.ToolStripMenuItem();
            this.MenuItem_SaveAllModelMotion = new System.Windows.Forms.ToolStripMenuItem();
            this.MenuItem_SaveCameraLight = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItem2 = new System.Windows.Forms.ToolStripSeparator();
            this.MenuItem_ReplaceModel = new System.Windows.Forms.ToolStripMenuItem();
            this.tabControl1 = new System.Windows.Forms.TabControl();
            this.tabPage0 = new System.Windows.Forms.TabPage();
            this.label14 = new System.Windows.Forms.Label();
            this.groupBox7 = new System.Windows.Forms.GroupBox();
            this.lblRestBufferCount = new System.Windows.Forms.Label();
            this.chkFlag12_Ap1 = new System.Windows.Forms.CheckBox();
            this.chkFlag13_Ap2 = new System.Windows.Forms.CheckBox();
            this.chkFlag17_Ap0Rest = new System.Windows.Forms.CheckBox();
            this.chkFlag14_Ap3 = new System.Windows.Forms.CheckBox();
            this.chkFlag16_Ap5 = new System.Windows.Forms.CheckBox();
            this.chkFlag15_Ap4 = new System.Windows.Forms.CheckBox();
            this.groupBox6 = new System.Windows.Forms.GroupBox();
            this.chkFlag1_Header = new System.Windows.Forms.CheckBox();
            this.chkFlag2_Model = new System.Windows.Forms.CheckBox();
            this.chkFlag3_Camera = new System.Windows.Forms.CheckBox();
            this.chkFlag4_Light = new System.Windows.Forms.CheckBox();
            this.chkFlag5_Acs = new System.Windows.Forms.CheckBox();
            this.chkFlag6_Frame = new System.Windows.Forms.CheckBox();
            this.chkFlag7_Wav = new System.Windows.Forms.CheckBox();
            this.chkFlag11_DefaultOk = new System.Windows.Forms.CheckBox();
            this.chkFlag8_Avi = new System.Windows.Forms.CheckBox();
            this.chkFlag10_View = new System.Windows.Forms.CheckBox();
            this.chkFlag9_Bmp = new System.Windows.Forms.CheckBox();
            this.tabPage1 = new System.Windows.Forms.TabPage();
            this.lblModelCount = new System.Windows.Forms.Label();
            this.groupBox4 = new System.Windows.Forms.GroupBox();
            this.chkModelAddition = new System.Windows.Forms.CheckBox();
            this.chkModelVisible = new System.Windows.Forms.CheckBox();
            this.lblModelIKCount = new System.Windows.Forms.Label();
            this.lblModelSkinCount = new System.Windows.Forms.Label();
            this.lblModelIndex = new System.Windows.Forms.Label();
            this.lblModelID = new System.Windows.Forms.Label();
            this.lblModelBoneCount = new System.Windows.Forms.Label();
            this.label29 = new System.Windows.Forms.Label();
            this.label27 = new System.Windows.Forms.Label();
            this.label30 = new System.Windows.Forms.Label();
            this.label28 = new System.Windows.Forms.Label();
            this.label7 = new System.Windows.Forms.Label();
            this.btnOpenModel = new System.Windows.Forms.Button();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.lblMotionLastFrame = new System.Windows.Forms.Label();
            this.lblVisibleKeyCount = new System.Windows.Forms.Label();
            this.lblSkinKeyCount = new System.Windows.Forms.Label();
            this.lblBoneKeyCount = new System.Windows.Forms.Label();
            this.btnGetVmdMotion = new System.Windows.Forms.Button();
            this.label6 = new System.Windows.Forms.Label();
            this.label35 = new System.Windows.Forms.Label();
            this.label5 = new System.Windows.Forms.Label();
            this.label4 = new System.Windows.Forms.Label();
            this.txtFrameModelName = new System.Windows.Forms.TextBox();
            this.txtModelName = new System.Windows.Forms.TextBox();
            this.label25 = new System.Windows.Forms.Label();
            this.label3 = new System.Windows.Forms.Label();
            this.txtModelPath = new System.Windows.Forms.TextBox();
            this.label2 = new System.Windows.Forms.Label();
            this.lstModel = new System.Windows.Forms.ListBox();
            this.cmModel = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.MenuItem_ModelUp = new System.Windows.Forms.ToolStripMenuItem();
            this.MenuItem_ModelDown = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItem1 = new System.Windows.Forms.ToolStripSeparator();
            this.MenuItem_ModelRemove = new System.Windows.Forms.ToolStripMenuItem();
            this.label1 = new System.Windows.Forms.Label();
            this.tabPage2 = new System.Windows.Forms.TabPage();
            this.lblAcsCount = new System.Windows.Forms.Label();
            this.txtFrameAcsName = new System.Windows.Forms.TextBox();
            this.label41 = new System.Windows.Forms.Label();
            this.groupBox3 = new System.Windows.Forms.GroupBox();
            this.chkAcsAddition = new System.Windows.Forms.CheckBox();
            this.lblAcsIndex = new System.Windows.Forms.Label();
            this.lblAcsID = new System.Windows.Forms.Label();
            this.lblAcsKeyCount = new System.Windows.Forms.Label();
            this.label37 = new System.Windows.Forms.Label();
            this.label38 = new System.Windows.Forms.Label();
            this.label39 = new System.Windows.Forms.Label();
            this.groupBox2 = new System.Windows.Forms.GroupBox();
            this.lblLightKeyCount = new System.Windows.Forms.Label();
            this.lblCameraKeyCount = new System.Windows.Forms.Label();
            this.label21 = new System.Windows.Forms.Label();
            this.label17 = new System.Windows.Forms.Label();
            this.btnOpenAcs = new System.Windows.Forms.Button();
            this.txtAcsName = new System.Windows.Forms.TextBox();
            this.label32 = new System.Windows.Forms.Label();
            this.txtAcsPath = new System.Windows.Forms.TextBox();
            this.label33 = new System.Windows.Forms.Label();
            this.lstAcs = new System.Windows.Forms.ListBox();
            this.cmAcs = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.MenuItem_AcsUp = new System.Windows.Forms.ToolStripMenuItem();
            this.MenuItem_AcsDown = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator1 = new System.Windows.Forms.ToolStripSeparator();
            this.MenuItem_AcsRemove = new System.Windows.Forms.ToolStripMenuItem();
            this.label34 = new System.Windows.Forms.Label();
            this.tabPage3 = new System.Windows.Forms.TabPage();
            this.chkEnableWav = new System.Windows.Forms.CheckBox();
            this.chkShowBmp = new System.Windows.Forms.CheckBox();
            this.txtAviPosZ = new System.Windows.Forms.TextBox();
            this.txtBmpPosZ = new System.Windows.Forms.TextBox();
            this.txtAviPosY = new System.Windows.Forms.TextBox();
            this.txtBmpPosY = new System.Windows.Forms.TextBox();
            this.txtAviPosX = new System.Windows.Forms.TextBox();
            this.txtBmpPosX = new System.Windows.Forms.TextBox();
            this.label19 = new System.Windows.Forms.Label();
            this.label15 = new System.Windows.Forms.Label();
            this.btnLoadAvi = new System.Windows.Forms.Button();
            this.btnLoadBmp = new System.Windows.Forms.Button();
            this.btnLoadWav = new System.Windows.Forms.Button();
            this.txtAviPath = new System.Windows.Forms.TextBox();
            this.label12 = new System.Windows.Forms.Label();
            this.txtBmpPath = new System.Windows.Forms.TextBox();
            this.label11 = new System.Windows.Forms.Label();
            this.txtWavPath = new System.Windows.Forms.TextBox();
            this.label10 = new System.Windows.Forms.Label();
            this.menuStrip1.SuspendLayout();
            this.tabControl1.SuspendLayout();
            this.tabPage0.SuspendLayout();
            this.groupBox7.SuspendLayout();
            this.groupBox6.SuspendLayout();
            this.tabPage1.SuspendLayout();
            this.groupBox4.SuspendLayout();
            this.groupBox1.SuspendLayout();
            this.cmModel.SuspendLayout();
            this.tabPage2.SuspendLayout();
            this.groupBox3.SuspendLayout();
            this.groupBox2.SuspendLayout();
            this.cmAcs.SuspendLayout();
            this.tabPage3.SuspendLayout();
            this.SuspendLayout();
            // 
            // menuStrip1
            // 
            this.menuStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.MenuItem_File,
            this.MenuItem_Edit});
            this.menuStrip1.Location = new System.Drawing.Point(0, 0);
            this.menuStrip1.Name = "menuStrip1";
            this.menuStrip1.Size = new System.Drawing.Size(568, 26);
            this.menuStrip1.TabIndex = 0;
            this.menuStrip1.Text = "menuStrip1";
            // 
            // MenuItem_File
            // 
            this.MenuItem_File.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.MenuItem_Open,
            this.MenuItem_ForceVerify,
            this.toolStripMenuItem3,
            this.MenuItem_SaveAs});
            this.MenuItem_File.Name = "MenuItem_File";
            this.MenuItem_File.Size = new System.Drawing.Size(85, 22);
            this.MenuItem_File.Text = "ファイル(&F)";
            // 
            // MenuItem_Open
            // 
            this.MenuItem_Open.Name = "MenuItem_Open";
            this.MenuItem_Open.ShortcutKeys = ((System.Windows.Forms.Keys)((System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.O)));
            this.MenuItem_Open.Size = new System.Drawing.Size(258, 22);
            this.MenuItem_Open.Text = "pmmファイルを開く(&O)";
            this.MenuItem_Open.Click += new System.EventHandler(this.MenuItem_Open_Click);
            // 
            // MenuItem_ForceVerify
            // 
            this.MenuItem_ForceVerify.CheckOnClick = true;
            this.MenuItem_ForceVerify.Name = "MenuItem_ForceVerify";
            this.MenuItem_ForceVerify.Size = new System.Drawing.Size(258, 22);
            this.MenuItem_ForceVerify.Text = "強制的に解析モードで開く(&A)";
            // 
            // toolStripMenuItem3
            // 
            this.toolStripMenuItem3.Name = "toolStripMenuItem3";
            this.toolStripMenuItem3.Size = new System.Drawing.Size(255, 6);
            // 
            // MenuItem_SaveAs
            // 
            this.MenuItem_SaveAs.Name = "MenuItem_SaveAs";
            this.MenuItem_SaveAs.ShortcutKeys = ((System.Windows.Forms.Keys)((System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.S)));
            this.MenuItem_SaveAs.Size = new System.Drawing.Size(258, 22);
            this.MenuItem_SaveAs.Text = "別名保存(&S)";
            this.MenuItem_SaveAs.Click += new System.EventHandler(this.MenuItem_SaveAs_Click);
            // 
            // MenuItem_Edit
            // 
            this.MenuItem_Edit.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.MenuItem_SaveAllModelMotion,
            this.MenuItem_SaveCameraLight,
            this.toolStripMenuItem2,
            this.MenuItem_ReplaceModel});
            this.MenuItem_Edit.Name = "MenuItem_Edit";
            this.MenuItem_Edit.Size = new System.Drawing.Size(61, 22);
            this.MenuItem_Edit.Text = "編集(&E)";
            // 
            // MenuItem_SaveAllModelMotion
            // 
            this.MenuItem_SaveAllModelMotion.Name = "MenuItem_SaveAllModelMotion";
            this.MenuItem_SaveAllModelMotion.Size = new System.Drawing.Size(263, 22);
            this.MenuItem_SaveAllModelMotion.Text = "全てのモデルモーションを保存(&L)";
            this.MenuItem_SaveAllModelMotion.Click += new System.EventHandler(this.MenuItem_SaveAllModelMotion_Click);
            // 
            // MenuItem_SaveCameraLight
            // 
            this.MenuItem_SaveCameraLight.Name = "MenuItem_SaveCameraLight";
            this.MenuItem_SaveCameraLight.Size = new System.Drawing.Size(263, 22);
            this.MenuItem_SaveCameraLight.Text = "カメラ／照明モーションを保存(&H)";
            this.MenuItem_SaveCameraLight.Click += new System.EventHandler(this.MenuItem_SaveCameraLight_Click);
            // 
            // toolStripMenuItem2
            // 
            this.toolStripMenuItem2.Name = "toolStripMenuItem2";
            this.toolStripMenuItem2.Size = new System.Drawing.Size(260, 6);
            // 
            // MenuItem_ReplaceModel
            // 
            this.MenuItem_ReplaceModel.Name = "MenuItem_ReplaceModel";
            this.MenuItem_ReplaceModel.Size = new System.Drawing.Size(263, 22);
            this.MenuItem_ReplaceModel.Text = "選択中のモデルを強制入れ替え(&F)";
            this.MenuItem_ReplaceModel.Click += new System.EventHandler(this.MenuItem_ReplaceModel_Click);
            // 
            // tabControl1
            // 
            this.tabControl1.Controls.Add(this.tabPage0);
            this.tabControl1.Controls.Add(this.tabPage1);
            this.tabControl1.Controls.Add(this.tabPage2);
            this.tabControl1.Controls.Add(this.tabPage3);
            this.tabControl1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tabControl1.Location = new System.Drawing.Point(0, 26);
            this.tabControl1.Name = "tabControl1";
            this.tabControl1.SelectedIndex = 0;
            this.tabControl1.Size = new System.Drawing.Size(568, 356);
            this.tabControl1.TabIndex = 1;
            // 
            // tabPage0
            // 
            this.tabPage0.BackColor = System.Drawing.SystemColors.Control;
            this.tabPage0.Controls.Add(this.label14);
            this.tabPage0.Controls.Add(this.groupBox7);
            this.tabPage0.Controls.Add(this.groupBox6);
            this.tabPage0.Location = new System.Drawing.Point(4, 22);
            this.tabPage0.Name = "tabPage0";
            this.tabPage0.Size = new System.Drawing.Size(560, 330);
            this.tabPage0.TabIndex = 5;
            this.tabPage0.Text = "状態";
            // 
            // label14
            // 
            this.label14.AutoSize = true;
            this.label14.Location = new System.Drawing.Point(13, 24);
            this.label14.Name = "label14";
            this.label14.Size = new System.Drawing.Size(99, 12);
            this.label14.TabIndex = 3;
            this.label14.Text = "読み込み完了項目";
            // 
            // groupBox7
            // 
            this.groupBox7.Controls.Add(this.lblRestBufferCount);
            this.groupBox7.Controls.Add(this.chkFlag12_Ap1);
            this.groupBox7.Controls.Add(this.chkFlag13_Ap2);
            this.groupBox7.Controls.Add(this.chkFlag17_Ap0Rest);
            this.groupBox7.Controls.Add(this.chkFlag14_Ap3);
            this.groupBox7.Controls.Add(this.chkFlag16_Ap5);
            this.groupBox7.Controls.Add(this.chkFlag15_Ap4);
            this.groupBox7.Location = new System.Drawing.Point(261, 55);
            this.groupBox7.Name = "groupBox7";
            this.groupBox7.Size = new System.Drawing.Size(154, 194);
            this.groupBox7.TabIndex = 2;
            this.groupBox7.TabStop = false;
            this.groupBox7.Text = "追加項目";
            // 
            // lblRestBufferCount
            // 
            this.lblRestBufferCount.AutoSize = true;
            this.lblRestBufferCount.Location = new System.Drawing.Point(113, 163);
            this.lblRestBufferCount.Name = "lblRestBufferCount";
            this.lblRestBufferCount.Size = new System.Drawing.Size(11, 12);
            this.lblRestBufferCount.TabIndex = 1;
            this.lblRestBufferCount.Text = "0";
            // 
            // chkFlag12_Ap1
            // 
            this.chkFlag12_Ap1.AutoSize = true;
            this.chkFlag12_Ap1.Location = new System.Drawing.Point(18, 22);
            this.chkFlag12_Ap1.Name = "chkFlag12_Ap1";
            this.chkFlag12_Ap1.Size = new System.Drawing.Size(60, 16);
            this.chkFlag12_Ap1.TabIndex = 0;
            this.chkFlag12_Ap1.Text = "描画順";
            this.chkFlag12_Ap1.UseVisualStyleBackColor = true;
            // 
            // chkFlag13_Ap2
            // 
            this.chkFlag13_Ap2.AutoSize = true;
            this.chkFlag13_Ap2.Location = new System.Drawing.Point(18, 50);
            this.chkFlag13_Ap2.Name = "chkFlag13_Ap2";
            this.chkFlag13_Ap2.Size = new System.Drawing.Size(70, 16);
            this.chkFlag13_Ap2.TabIndex = 0;
            this.chkFlag13_Ap2.Text = "エッジ(旧)";
            this.chkFlag13_Ap2.UseVisualStyleBackColor = true;
            // 
            // chkFlag17_Ap0Rest
            // 
            this.chkFlag17_Ap0Rest.AutoSize = true;
            this.chkFlag17_Ap0Rest.Location = new System.Drawing.Point(29, 162);
            this.chkFlag17_Ap0Rest.Name = "chkFlag17_Ap0Rest";
            this.chkFlag17_Ap0Rest.Size = new System.Drawing.Size(74, 16);
            this.chkFlag17_Ap0Rest.TabIndex = 0;
            this.chkFlag17_Ap0Rest.Text = "残バッファ :";
            this.chkFlag17_Ap0Rest.UseVisualStyleBackColor = true;
            // 
            // chkFlag14_Ap3
            // 
            this.chkFlag14_Ap3.AutoSize = true;
            this.chkFlag14_Ap3.Location = new System.Drawing.Point(18, 78);
            this.chkFlag14_Ap3.Name = "chkFlag14_Ap3";
            this.chkFlag14_Ap3.Size = new System.Drawing.Size(79, 16);
            this.chkFlag14_Ap3.TabIndex = 0;
            this.chkFlag14_Ap3.Text = "モデルエッジ";
            this.chkFlag14_Ap3.UseVisualStyleBackColor = true;
            // 
            // chkFlag16_Ap5
            // 
            this.chkFlag16_Ap5.AutoSize = true;
            this.chkFlag16_Ap5.Location = new System.Drawing.Point(18, 134);
            this.chkFlag16_Ap5.Name = "chkFlag16_Ap5";
            this.chkFlag16_Ap5.Size = new System.Drawing.Size(64, 16);
            this.chkFlag16_Ap5.TabIndex = 0;
            this.chkFlag16_Ap5.Text = "セルフ影";
            this.chkFlag16_Ap5.UseVisualStyleBackColor = true;
            // 
            // chkFlag15_Ap4
            // 
            this.chkFlag15_Ap4.AutoSize = true;
            this.chkFlag15_Ap4.Location = new System.Drawing.Point(18, 106);
            this.chkFlag15_Ap4.Name = "chkFlag15_Ap4";
            this.chkFlag15_Ap4.Size = new System.Drawing.Size(48, 16);
            this.chkFlag15_Ap4.TabIndex = 0;
            this.chkFlag15_Ap4.Text = "物理";
            this.chkFlag15_Ap4.UseVisualStyleBackColor = true;
            // 
            // groupBox6
            // 
            this.groupBox6.Controls.Add(this.chkFlag1_Header);
            this.groupBox6.Controls.Add(this.chkFlag2_Model);
            this.groupBox6.Controls.Add(this.chkFlag3_Camera);
            this.groupBox6.Controls.Add(this.chkFlag4_Light);
            this.groupBox6.Controls.Add(this.chkFlag5_Acs);
            this.groupBox6.Controls.Add(this.chkFlag6_Frame);
            this.groupBox6.Controls.Add(this.chkFlag7_Wav);
            this.groupBox6.Controls.Add(this.chkFlag11_DefaultOk);
            this.groupBox6.Controls.Add(this.chkFlag8_Avi);
            this.groupBox6.Controls.Add(this.chkFlag10_View);
            this.groupBox6.Controls.Add(this.chkFlag9_Bmp);
            this.groupBox6.Location = new System.Drawing.Point(27, 55);
            this.groupBox6.Name = "groupBox6";
            this.groupBox6.Size = new System.Drawing.Size(217, 194);
            this.groupBox6.TabIndex = 1;
            this.groupBox6.TabStop = false;
            this.groupBox6.Text = "必須項目";
            // 
            // chkFlag1_Header
            // 
            this.chkFlag1_Header.AutoSize = true;
            this.chkFlag1_Header.Location = new System.Drawing.Point(17, 22);
            this.chkFlag1_Header.Name = "chkFlag1_Header";
            this.chkFlag1_Header.Size = new System.Drawing.Size(50, 16);
            this.chkFlag1_Header.TabIndex = 0;
            this.chkFlag1_Header.Text = "ヘッダ";
            this.chkFlag1_Header.UseVisualStyleBackColor = true;
            // 
            // chkFlag2_Model
            // 
            this.chkFlag2_Model.AutoSize = true;
            this.chkFlag2_Model.Location = new System.Drawing.Point(17, 50);
            this.chkFlag2_Model.Name = "chkFlag2_Model";
            this.chkFlag2_Model.Size = new System.Drawing.Size(53, 16);
            this.chkFlag2_Model.TabIndex = 0;
            this.chkFlag2_Model.Text = "モデル";
            this.chkFlag2_Model.UseVisualStyleBackColor = true;
            // 
            // chkFlag3_Camera
            // 
            this.chkFlag3_Camera.AutoSize = true;
            this.chkFlag3_Camera.Location = new System.Drawing.Point(17, 78);
            this.chkFlag3_Camera.Name = "chkFlag3_Camera";
            this.chkFlag3_Camera.Size = new System.Drawing.Size(49, 16);
            this.chkFlag3_Camera.TabIndex = 0;
            this.chkFlag3_Camera.Text = "カメラ";
            this.chkFlag3_Camera.UseVisualStyleBackColor = true;
            // 
            // chkFlag4_Light
            // 
            this.chkFlag4_Light.AutoSize = true;
            this.chkFlag4_Light.Location = new System.Drawing.Point(17, 106);
            this.chkFlag4_Light.Name = "chkFlag4_Light";
            this.chkFlag4_Light.Size = new System.Drawing.Size(48, 16);
            this.chkFlag4_Light.TabIndex = 0;
            this.chkFlag4_Light.Text = "照明";
            this.chkFlag4_Light.UseVisualStyleBackColor = true;
            // 
            // chkFlag5_Acs
            // 
            this.chkFlag5_Acs.AutoSize = true;
            this.chkFlag5_Acs.Location = new System.Drawing.Point(17, 134);
            this.chkFlag5_Acs.Name = "chkFlag5_Acs";
            this.chkFlag5_Acs.Size = new System.Drawing.Size(68, 16);
            this.chkFlag5_Acs.TabIndex = 0;
            this.chkFlag5_Acs.Text = "アクセサリ";
            this.chkFlag5_Acs.UseVisualStyleBackColor = true;
            // 
            // chkFlag6_Frame
            // 
            this.chkFlag6_Frame.AutoSize = true;
            this.chkFlag6_Frame.Location = new System.Drawing.Point(17, 162);
            this.chkFlag6_Frame.Name = "chkFlag6_Frame";
            this.chkFlag6_Frame.Size = new System.Drawing.Size(61, 16);
            this.chkFlag6_Frame.TabIndex = 0;
            this.chkFlag6_Frame.Text = "フレーム";
            this.chkFlag6_Frame.UseVisualStyleBackColor = true;
            // 
            // chkFlag7_Wav
            // 
            this.chkFlag7_Wav.AutoSize = true;
            this.chkFlag7_Wav.Location = new System.Drawing.Point(113, 22);
            this.chkFlag7_Wav.Name = "chkFlag7_Wav";
            this.chkFlag7_Wav.Size = new System.Drawing.Size(49, 16);
            this.chkFlag7_Wav.TabIndex = 0;
            this.chkFlag7_Wav.Text = "WAV";
            this.chkFlag7_Wav.UseVisualStyleBackColor = true;
            // 
            // chkFlag11_DefaultOk
            // 
            this.chkFlag11_DefaultOk.AutoSize = true;
            this.chkFlag11_DefaultOk.Location = new System.Drawing.Point(113, 162);
            this.chkFlag11_DefaultOk.Name = "chkFlag11_DefaultOk";
            this.chkFlag11_DefaultOk.Size = new System.Drawing.Size(96, 16);
            this.chkFlag11_DefaultOk.TabIndex = 0;
            this.chkFlag11_DefaultOk.Text = "必須項目正常";
            this.chkFlag11_DefaultOk.UseVisualStyleBackColor = true;
            // 
            // chkFlag8_Avi
            // 
            this.chkFlag8_Avi.AutoSize = true;
            this.chkFlag8_Avi.Location = new System.Drawing.Point(113, 50);
            this.chkFlag8_Avi.Name = "chkFlag8_Avi";
            this.chkFlag8_Avi.Size = new System.Drawing.Size(43, 16);
            this.chkFlag8_Avi.TabIndex = 0;
            this.chkFlag8_Avi.Text = "AVI";
            this.chkFlag8_Avi.UseVisualStyleBackColor = true;
            // 
            // chkFlag10_View
            // 
            this.chkFlag10_View.AutoSize = true;
            this.chkFlag10_View.Location = new System.Drawing.Point(113, 106);
            this.chkFlag10_View.Name = "chkFlag10_View";
            this.chkFlag10_View.Size = new System.Drawing.Size(49, 16);
            this.chkFlag10_View.TabIndex = 0;
            this.chkFlag10_View.Text = "View";
            this.chkFlag10_View.UseVisualStyleBackColor = true;
            // 
            // chkFlag9_Bmp
            // 
            this.chkFlag9_Bmp.AutoSize = true;
            this.chkFlag9_Bmp.Location = new System.Drawing.Point(113, 78);
            this.chkFlag9_Bmp.Name = "chkFlag9_Bmp";
            this.chkFlag9_Bmp.Size = new System.Drawing.Size(48, 16);
            this.chkFlag9_Bmp.TabIndex = 0;
            this.chkFlag9_Bmp.Text = "BMP";
            this.chkFlag9_Bmp.UseVisualStyleBackColor = true;
            // 
            // tabPage1
            // 
            this.tabPage1.BackColor = System.Drawing.SystemColors.Control;
            this.tabPage1.Controls.Add(this.lblModelCount);
            this.tabPage1.Controls.Add(this.groupBox4);
            this.tabPage1.Controls.Add(this.btnOpenModel);
            this.tabPage1.Controls.Add(this.groupBox1);
            this.tabPage1.Controls.Add(this.txtFrameModelName);
            this.tabPage1.Controls.Add(this.txtModelName);
            this.tabPage1.Controls.Add(this.label25);
            this.tabPage1.Controls.Add(this.label3);
            this.tabPage1.Controls.Add(this.txtModelPath);
            this.tabPage1.Controls.Add(this.label2);
            this.tabPage1.Controls.Add(this.lstModel);
            this.tabPage1.Controls.Add(this.label1);
            this.tabPage1.Location = new System.Drawing.Point(4, 22);
            this.tabPage1.Name = "tabPage1";
            this.tabPage1.Padding = new System.Windows.Forms.Padding(3);
            this.tabPage1.Size = new System.Drawing.Size(560, 330);
            this.tabPage1.TabIndex = 0;
            this.tabPage1.Text = "モデル";
            // 
            // lblModelCount
            // 
            this.lblModelCount.Location = new System.Drawing.Point(128, 50);
            this.lblModelCount.Name = "lblModelCount";
            this.lblModelCount.Size = new System.Drawing.Size(78, 12);
            this.lblModelCount.TabIndex = 12;
            this.lblModelCount.Text = "0";
            this.lblModelCount.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // groupBox4
            // 
            this.groupBox4.Controls.Add(this.chkModelAddition);
            this.groupBox4.Controls.Add(this.chkModelVisible);
            this.groupBox4.Controls.Add(this.lblModelIKCount);
            this.groupBox4.Controls.Add(this.lblModelSkinCount);
            this.groupBox4.Controls.Add(this.lblModelIndex);
            this.groupBox4.Controls.Add(this.lblModelID);
            this.groupBox4.Controls.Add(this.lblModelBoneCount);
            this.groupBox4.Controls.Add(this.label29);
            this.groupBox4.Controls.Add(this.label27);
            this.groupBox4.Controls.Add(this.label30);
            this.groupBox4.Controls.Add(this.label28);
            this.groupBox4.Controls.Add(this.label7);
            this.groupBox4.Location = new System.Drawing.Point(223, 125);
            this.groupBox4.Name = "groupBox4";
            this.groupBox4.Size = new System.Drawing.Size(307, 86);
            this.groupBox4.TabIndex = 11;
            this.groupBox4.TabStop = false;
            this.groupBox4.Text = "モデル情報";
            // 
            // chkModelAddition
            // 
            this.chkModelAddition.AutoSize = true;
            this.chkModelAddition.Enabled = false;
            this.chkModelAddition.Location = new System.Drawing.Point(238, 21);
            this.chkModelAddition.Name = "chkModelAddition";
            this.chkModelAddition.Size = new System.Drawing.Size(48, 16);
            this.chkModelAddition.TabIndex = 11;
            this.chkModelAddition.Text = "加算";
            this.chkModelAddition.UseVisualStyleBackColor = true;
            // 
            // chkModelVisible
            // 
            this.chkModelVisible.AutoSize = true;
            this.chkModelVisible.Enabled = false;
            this.chkModelVisible.Location = new System.Drawing.Point(165, 21);
            this.chkModelVisible.Name = "chkModelVisible";
            this.chkModelVisible.Size = new System.Drawing.Size(48, 16);
            this.chkModelVisible.TabIndex = 10;
            this.chkModelVisible.Text = "表示";
            this.chkModelVisible.UseVisualStyleBackColor = true;
            // 
            // lblModelIKCount
            // 
            this.lblModelIKCount.AutoSize = true;
            this.lblModelIKCount.Location = new System.Drawing.Point(239, 45);
            this.lblModelIKCount.Name = "lblModelIKCount";
            this.lblModelIKCount.Size = new System.Drawing.Size(11, 12);
            this.lblModelIKCount.TabIndex = 2;
            this.lblModelIKCount.Text = "-";
            // 
            // lblModelSkinCount
            // 
            this.lblModelSkinCount.AutoSize = true;
            this.lblModelSkinCount.Location = new System.Drawing.Point(163, 45);
            this.lblModelSkinCount.Name = "lblModelSkinCount";
            this.lblModelSkinCount.Size = new System.Drawing.Size(11, 12);
            this.lblModelSkinCount.TabIndex = 2;
            this.lblModelSkinCount.Text = "-";
            // 
            // lblModelIndex
            // 
            this.lblModelIndex.AutoSize = true;
            this.lblModelIndex.Location = new System.Drawing.Point(130, 22);
            this.lblModelIndex.Name = "lblModelIndex";
            this.lblModelIndex.Size = new System.Drawing.Size(11, 12);
            this.lblModelIndex.TabIndex = 2;
            this.lblModelIndex.Text = "-";
            // 
            // lblModelID
            // 
            this.lblModelID.AutoSize = true;
            this.lblModelID.Location = new System.Drawing.Point(47, 22);
            this.lblModelID.Name = "lblModelID";
            this.lblModelID.Size = new System.Drawing.Size(11, 12);
            this.lblModelID.TabIndex = 2;
            this.lblModelID.Text = "-";
            // 
            // lblModelBoneCount
            // 
            this.lblModelBoneCount.AutoSize = true;
            this.lblModelBoneCount.Location = new System.Drawing.Point(77, 45);
            this.lblModelBoneCount.Name = "lblModelBoneCount";
            this.lblModelBoneCount.Size = new System.Drawing.Size(11, 12);
            this.lblModelBoneCount.TabIndex = 2;
            this.lblModelBoneCount.Text = "-";
            // 
            // label29
            // 
            this.label29.AutoSize = true;
            this.label29.Location = new System.Drawing.Point(200, 45);
            this.label29.Name = "label29";
            this.label29.Size = new System.Drawing.Size(33, 12);
            this.label29.TabIndex = 0;
            this.label29.Text = "IK数 :";
            // 
            // label27
            // 
            this.label27.AutoSize = true;
            this.label27.Location = new System.Drawing.Point(110, 45);
            this.label27.Name = "label27";
            this.label27.Size = new System.Drawing.Size(47, 12);
            this.label27.TabIndex = 0;
            this.label27.Text = "表情数 :";
            // 
            // label30
            // 
            this.label30.AutoSize = true;
            this.label30.Location = new System.Drawing.Point(86, 22);
            this.label30.Name = "label30";
            this.label30.Size = new System.Drawing.Size(38, 12);
            this.label30.TabIndex = 0;
            this.label30.Text = "Index :";
            // 
            // label28
            // 
            this.label28.AutoSize = true;
            this.label28.Location = new System.Drawing.Point(19, 22);
            this.label28.Name = "label28";
            this.label28.Size = new System.Drawing.Size(22, 12);
            this.label28.TabIndex = 0;
            this.label28.Text = "ID :";
            // 
            // label7
            // 
            this.label7.AutoSize = true;
            this.label7.Location = new System.Drawing.Point(19, 45);
            this.label7.Name = "label7";
            this.label7.Size = new System.Drawing.Size(52, 12);
            this.label7.TabIndex = 0;
            this.label7.Text = "ボーン数 :";
            // 
            // btnOpenModel
            // 
            this.btnOpenModel.Enabled = false;
            this.btnOpenModel.Location = new System.Drawing.Point(529, 16);
            this.btnOpenModel.Name = "btnOpenModel";
            this.btnOpenModel.Size = new System.Drawing.Size(23, 22);
            this.btnOpenModel.TabIndex = 9;
            this.btnOpenModel.Text = "..";
            this.btnOpenModel.UseVisualStyleBackColor = true;
            this.btnOpenModel.Click += new System.EventHandler(this.btnOpenModel_Click);
            // 
            // groupBox1
            // 
            this.groupBox1.Controls.Add(this.lblMotionLastFrame);
            this.groupBox1.Controls.Add(this.lblVisibleKeyCount);
            this.groupBox1.Controls.Add(this.lblSkinKeyCount);
            this.groupBox1.Controls.Add(this.lblBoneKeyCount);
            this.groupBox1.Controls.Add(this.btnGetVmdMotion);
            this.groupBox1.Controls.Add(this.label6);
            this.groupBox1.Controls.Add(this.label35);
            this.groupBox1.Controls.Add(this.label5);
            this.groupBox1.Controls.Add(this.label4);
            this.groupBox1.Location = new System.Drawing.Point(223, 217);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new System.Drawing.Size(307, 97);
            this.groupBox1.TabIndex = 7;
            this.groupBox1.TabStop = false;
            this.groupBox1.Text = "モーション情報";
            // 
            // lblMotionLastFrame
            // 
            this.lblMotionLastFrame.AutoSize = true;
            this.lblMotionLastFrame.Location = new System.Drawing.Point(246, 22);
            this.lblMotionLastFrame.Name = "lblMotionLastFrame";
            this.lblMotionLastFrame.Size = new System.Drawing.Size(11, 12);
            this.lblMotionLastFrame.TabIndex = 2;
            this.lblMotionLastFrame.Text = "-";
            // 
            // lblVisibleKeyCount
            // 
            this.lblVisibleKeyCount.AutoSize = true;
            this.lblVisibleKeyCount.Location = new System.Drawing.Point(114, 71);
            this.lblVisibleKeyCount.Name = "lblVisibleKeyCount";
            this.lblVisibleKeyCount.Size = new System.Drawing.Size(11, 12);
            this.lblVisibleKeyCount.TabIndex = 2;
            this.lblVisibleKeyCount.Text = "-";
            // 
            // lblSkinKeyCount
            // 
            this.lblSkinKeyCount.AutoSize = true;
            this.lblSkinKeyCount.Location = new System.Drawing.Point(114, 46);
            this.lblSkinKeyCount.Name = "lblSkinKeyCount";
            this.lblSkinKeyCount.Size = new System.Drawing.Size(11, 12);
            this.lblSkinKeyCount.TabIndex = 2;
            this.lblSkinKeyCount.Text = "-";
            // 
            // lblBoneKeyCount
            // 
            this.lblBoneKeyCount.AutoSize = true;
            this.lblBoneKeyCount.Location = new System.Drawing.Point(111, 22);
            this.lblBoneKeyCount.Name = "lblBoneKeyCount";
            this.lblBoneKeyCount.Size = new System.Drawing.Size(11, 12);
            this.lblBoneKeyCount.TabIndex = 2;
            this.lblBoneKeyCount.Text = "-";
            // 
            // btnGetVmdMotion
            // 
            this.btnGetVmdMotion.Location = new System.Drawing.Point(179, 60);
            this.btnGetVmdMotion.Name = "btnGetVmdMotion";
            this.btnGetVmdMotion.Size = new System.Drawing.Size(112, 23);
            this.btnGetVmdMotion.TabIndex = 1;
            this.btnGetVmdMotion.Text = "モーションの取り出し";
            this.btnGetVmdMotion.UseVisualStyleBackColor = true;
            this.btnGetVmdMotion.Click += new System.EventHandler(this.btnGetVmdMotion_Click);
            // 
            // label6
            // 
            this.label6.AutoSize = true;
            this.label6.Location = new System.Drawing.Point(168, 22);
            this.label6.Name = "label6";
            this.label6.Size = new System.Drawing.Size(72, 12);
            this.label6.TabIndex = 0;
            this.label6.Text = "最終フレーム :";
            // 
            // label35
            // 
            this.label35.AutoSize = true;
            this.label35.Location = new System.Drawing.Point(19, 71);
            this.label35.Name = "label35";
            this.label35.Size = new System.Drawing.Size(89, 12);
            this.label35.TabIndex = 0;
            this.label35.Text = "表示／IKキー数 :";
            // 
            // label5
            // 
            this.label5.AutoSize = true;
            this.label5.Location = new System.Drawing.Point(41, 46);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(67, 12);
            this.label5.TabIndex = 0;
            this.label5.Text = "表情キー数 :";
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Location = new System.Drawing.Point(33, 22);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(72, 12);
            this.label4.TabIndex = 0;
            this.label4.Text = "ボーンキー数 :";
            // 
            // txtFrameModelName
            // 
            this.txtFrameModelName.Location = new System.Drawing.Point(279, 100);
            this.txtFrameModelName.Name = "txtFrameModelName";
            this.txtFrameModelName.Size = new System.Drawing.Size(235, 19);
            this.txtFrameModelName.TabIndex = 5;
            // 
            // txtModelName
            // 
            this.txtModelName.Location = new System.Drawing.Point(279, 65);
            this.txtModelName.Name = "txtModelName";
            this.txtModelName.Size = new System.Drawing.Size(235, 19);
            this.txtModelName.TabIndex = 5;
            // 
            // label25
            // 
            this.label25.AutoSize = true;
            this.label25.Location = new System.Drawing.Point(226, 103);
            this.label25.Name = "label25";
            this.label25.Size = new System.Drawing.Size(47, 12);
            this.label25.TabIndex = 4;
            this.label25.Text = "登録名 :";
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Location = new System.Drawing.Point(221, 68);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(52, 12);
            this.label3.TabIndex = 4;
            this.label3.Text = "モデル名 :";
            // 
            // txtModelPath
            // 
            this.txtModelPath.Enabled = false;
            this.txtModelPath.Location = new System.Drawing.Point(53, 19);
            this.txtModelPath.Name = "txtModelPath";
            this.txtModelPath.Size = new System.Drawing.Size(470, 19);
            this.txtModelPath.TabIndex = 3;
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(17, 22);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(30, 12);
            this.label2.TabIndex = 2;
            this.label2.Text = "パス :";
            // 
            // lstModel
            // 
            this.lstModel.ContextMenuStrip = this.cmModel;
            this.lstModel.FormattingEnabled = true;
            this.lstModel.ItemHeight = 12;
            this.lstModel.Location = new System.Drawing.Point(19, 65);
            this.lstModel.Name = "lstModel";
            this.lstModel.ScrollAlwaysVisible = true;
            this.lstModel.Size = new System.Drawing.Size(187, 244);
            this.lstModel.TabIndex = 1;
            this.lstModel.SelectedIndexChanged += new System.EventHandler(this.lstModel_SelectedIndexChanged);
            // 
            // cmModel
            // 
            this.cmModel.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.MenuItem_ModelUp,
            this.MenuItem_ModelDown,
            this.toolStripMenuItem1,
            this.MenuItem_ModelRemove});
            this.cmModel.Name = "cmModel";
            this.cmModel.Size = new System.Drawing.Size(216, 76);
            this.cmModel.Opening += new System.ComponentModel.CancelEventHandler(this.cmModel_Opening);
            // 
            // MenuItem_ModelUp
            // 
            this.MenuItem_ModelUp.Name = "MenuItem_ModelUp";
            this.MenuItem_ModelUp.ShortcutKeys = ((System.Windows.Forms.Keys)((((System.Windows.Forms.Keys.RButton | System.Windows.Forms.Keys.MButton) 
            | System.Windows.Forms.Keys.Space) 
            | System.Windows.Forms.Keys.Control)));
            this.MenuItem_ModelUp.Size = new System.Drawing.Size(215, 22);
            this.MenuItem_ModelUp.Text = "上へ移動(&U)";
            this.MenuItem_ModelUp.Click += new System.EventHandler(this.MenuItem_ModelUp_Click);
            // 
            // MenuItem_ModelDown
            // 
            this.MenuItem_ModelDown.Name = "MenuItem_ModelDown";
            this.MenuItem_ModelDown.ShortcutKeys = ((System.Windows.Forms.Keys)(((System.Windows.Forms.Keys.Back | System.Windows.Forms.Keys.Space) 
            | System.Windows.Forms.Keys.Control)));
            this.MenuItem_ModelDown.Size = new System.Drawing.Size(215, 22);
            this.MenuItem_ModelDown.Text = "下へ移動(&D)";
            this.MenuItem_ModelDown.Click += new System.EventHandler(this.MenuItem_ModelDown_Click);
            // 
            // toolStripMenuItem1
            // 
            this.toolStripMenuItem1.Name = "toolStripMenuItem1";
            this.toolStripMenuItem1.Size = new System.Drawing.Size(212, 6);
            // 
            // MenuItem_ModelRemove
            // 
            this.MenuItem_ModelRemove.Name = "MenuItem_ModelRemove";
            this.MenuItem_ModelRemove.ShortcutKeys = System.Windows.Forms.Keys.Delete;
            this.MenuItem_ModelRemove.Size = new System.Drawing.Size(215, 22);
            this.MenuItem_ModelRemove.Text = "モデルを削除(&R)";
            this.MenuItem_ModelRemove.Click += new System.EventHandler(this.MenuItem_ModelRemove_Click);
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(17, 50);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(58, 12);
            this.label1.TabIndex = 0;
            this.label1.Text = "モデルリスト";
            // 
            // tabPage2
            // 
            this.tabPage2.BackColor = System.Drawing.SystemColors.Control;
            this.tabPage2.Controls.Add(this.lblAcsCount);
            this.tabPage2.Controls.Add(this.txtFrameAcsName);
            this.tabPage2.Controls.Add(this.label41);
            this.tabPage2.Controls.Add(this.groupBox3);
            this.tabPage2.Controls.Add(this.groupBox2);
            this.tabPage2.Controls.Add(this.btnOpenAcs);
            this.tabPage2.Controls.Add(this.txtAcsName);
            this.tabPage2.Controls.Add(this.label32);
            this.tabPage2.Controls.Add(this.txtAcsPath);
            this.tabPage2.Controls.Add(this.label33);
            this.tabPage2.Controls.Add(this.lstAcs);
            this.tabPage2.Controls.Add(this.label34);
            this.tabPage2.Location = new System.Drawing.Point(4, 22);
            this.tabPage2.Name = "tabPage2";
            this.tabPage2.Padding = new System.Windows.Forms.Padding(3);
            this.tabPage2.Size = new System.Drawing.Size(560, 330);
            this.tabPage2.TabIndex = 1;
            this.tabPage2.Text = "アクセ／カメラ／照明";
            // 
            // lblAcsCount
            // 
            this.lblAcsCount.Location = new System.Drawing.Point(128, 50);
            this.lblAcsCount.Name = "lblAcsCount";
            this.lblAcsCount.Size = new System.Drawing.Size(78, 12);
            this.lblAcsCount.TabIndex = 34;
            this.lblAcsCount.Text = "0";
            this.lblAcsCount.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // txtFrameAcsName
            // 
            this.txtFrameAcsName.Location = new System.Drawing.Point(279, 100);
            this.txtFrameAcsName.Name = "txtFrameAcsName";
            this.txtFrameAcsName.Size = new System.Drawing.Size(235, 19);
            this.txtFrameAcsName.TabIndex = 32;
            // 
            // label41
            // 
            this.label41.AutoSize = true;
            this.label41.Location = new System.Drawing.Point(226, 103);
            this.label41.Name = "label41";
            this.label41.Size = new System.Drawing.Size(47, 12);
            this.label41.TabIndex = 31;
            this.label41.Text = "登録名 :";
            // 
            // groupBox3
            // 
            this.groupBox3.Controls.Add(this.chkAcsAddition);
            this.groupBox3.Controls.Add(this.lblAcsIndex);
            this.groupBox3.Controls.Add(this.lblAcsID);
            this.groupBox3.Controls.Add(this.lblAcsKeyCount);
            this.groupBox3.Controls.Add(this.label37);
            this.groupBox3.Controls.Add(this.label38);
            this.groupBox3.Controls.Add(this.label39);
            this.groupBox3.Location = new System.Drawing.Point(221, 139);
            this.groupBox3.Name = "groupBox3";
            this.groupBox3.Size = new System.Drawing.Size(268, 80);
            this.groupBox3.TabIndex = 30;
            this.groupBox3.TabStop = false;
            this.groupBox3.Text = "アクセ情報";
            // 
            // chkAcsAddition
            // 
            this.chkAcsAddition.AutoSize = true;
            this.chkAcsAddition.Enabled = false;
            this.chkAcsAddition.Location = new System.Drawing.Point(22, 49);
            this.chkAcsAddition.Name = "chkAcsAddition";
            this.chkAcsAddition.Size = new System.Drawing.Size(48, 16);
            this.chkAcsAddition.TabIndex = 3;
            this.chkAcsAddition.Text = "加算";
            this.chkAcsAddition.UseVisualStyleBackColor = true;
            // 
            // lblAcsIndex
            // 
            this.lblAcsIndex.AutoSize = true;
            this.lblAcsIndex.Location = new System.Drawing.Point(130, 22);
            this.lblAcsIndex.Name = "lblAcsIndex";
            this.lblAcsIndex.Size = new System.Drawing.Size(11, 12);
            this.lblAcsIndex.TabIndex = 2;
            this.lblAcsIndex.Text = "-";
            // 
            // lblAcsID
            // 
            this.lblAcsID.AutoSize = true;
            this.lblAcsID.Location = new System.Drawing.Point(47, 22);
            this.lblAcsID.Name = "lblAcsID";
            this.lblAcsID.Size = new System.Drawing.Size(11, 12);
            this.lblAcsID.TabIndex = 2;
            this.lblAcsID.Text = "-";
            // 
            // lblAcsKeyCount
            // 
            this.lblAcsKeyCount.AutoSize = true;
            this.lblAcsKeyCount.Location = new System.Drawing.Point(221, 22);
            this.lblAcsKeyCount.Name = "lblAcsKeyCount";
            this.lblAcsKeyCount.Size = new System.Drawing.Size(11, 12);
            this.lblAcsKeyCount.TabIndex = 2;
            this.lblAcsKeyCount.Text = "-";
            // 
            // label37
            // 
            this.label37.AutoSize = true;
            this.label37.Location = new System.Drawing.Point(86, 22);
            this.label37.Name = "label37";
            this.label37.Size = new System.Drawing.Size(38, 12);
            this.label37.TabIndex = 0;
            this.label37.Text = "Index :";
            // 
            // label38
            // 
            this.label38.AutoSize = true;
            this.label38.Location = new System.Drawing.Point(19, 22);
            this.label38.Name = "label38";
            this.label38.Size = new System.Drawing.Size(22, 12);
            this.label38.TabIndex = 0;
            this.label38.Text = "ID :";
            // 
            // label39
            // 
            this.label39.AutoSize = true;
            this.label39.Location = new System.Drawing.Point(163, 22);
            this.label39.Name = "label39";
            this.label39.Size = new System.Drawing.Size(43, 12);
            this.label39.TabIndex = 0;
            this.label39.Text = "キー数 :";
            // 
            // groupBox2
            // 
            this.groupBox2.Controls.Add(this.lblLightKeyCount);
            this.groupBox2.Controls.Add(this.lblCameraKeyCount);
            this.groupBox2.Controls.Add(this.label21);
            this.groupBox2.Controls.Add(this.label17);
            this.groupBox2.Location = new System.Drawing.Point(221, 237);
            this.groupBox2.Name = "groupBox2";
            this.groupBox2.Size = new System.Drawing.Size(268, 51);
            this.groupBox2.TabIndex = 29;
            this.groupBox2.TabStop = false;
            this.groupBox2.Text = "カメラ／照明";
            // 
            // lblLightKeyCount
            // 
            this.lblLightKeyCount.AutoSize = true;
            this.lblLightKeyCount.Location = new System.Drawing.Point(211, 25);
            this.lblLightKeyCount.Name = "lblLightKeyCount";
            this.lblLightKeyCount.Size = new System.Drawing.Size(11, 12);
            this.lblLightKeyCount.TabIndex = 2;
            this.lblLightKeyCount.Text = "-";
            // 
            // lblCameraKeyCount
            // 
            this.lblCameraKeyCount.AutoSize = true;
            this.lblCameraKeyCount.Location = new System.Drawing.Point(94, 25);
            this.lblCameraKeyCount.Name = "lblCameraKeyCount";
            this.lblCameraKeyCount.Size = new System.Drawing.Size(11, 12);
            this.lblCameraKeyCount.TabIndex = 2;
            this.lblCameraKeyCount.Text = "-";
            // 
            // label21
            // 
            this.label21.AutoSize = true;
            this.label21.Location = new System.Drawing.Point(138, 25);
            this.label21.Name = "label21";
            this.label21.Size = new System.Drawing.Size(67, 12);
            this.label21.TabIndex = 0;
            this.label21.Text = "照明キー数 :";
            // 
            // label17
            // 
            this.label17.AutoSize = true;
            this.label17.Location = new System.Drawing.Point(20, 25);
            this.label17.Name = "label17";
            this.label17.Size = new System.Drawing.Size(68, 12);
            this.label17.TabIndex = 0;
            this.label17.Text = "カメラキー数 :";
            // 
            // btnOpenAcs
            // 
            this.btnOpenAcs.Location = new System.Drawing.Point(529, 16);
            this.btnOpenAcs.Name = "btnOpenAcs";
            this.btnOpenAcs.Size = new System.Drawing.Size(23, 22);
            this.btnOpenAcs.TabIndex = 28;
            this.btnOpenAcs.Text = "..";
            this.btnOpenAcs.UseVisualStyleBackColor = true;
            this.btnOpenAcs.Click += new System.EventHandler(this.btnOpenAcs_Click);
            // 
            // txtAcsName
            // 
            this.txtAcsName.Location = new System.Drawing.Point(279, 65);
            this.txtAcsName.Name = "txtAcsName";
            this.txtAcsName.Size = new System.Drawing.Size(235, 19);
            this.txtAcsName.TabIndex = 25;
            // 
            // label32
            // 
            this.label32.AutoSize = true;
            this.label32.Location = new System.Drawing.Point(223, 68);
            this.label32.Name = "label32";
            this.label32.Size = new System.Drawing.Size(50, 12);
            this.label32.TabIndex = 24;
            this.label32.Text = "アクセ名 :";
            // 
            // txtAcsPath
            // 
            this.txtAcsPath.Location = new System.Drawing.Point(80, 19);
            this.txtAcsPath.Name = "txtAcsPath";
            this.txtAcsPath.Size = new System.Drawing.Size(443, 19);
            this.txtAcsPath.TabIndex = 23;
            // 
            // label33
            // 
            this.label33.AutoSize = true;
            this.label33.Location = new System.Drawing.Point(17, 22);
            this.label33.Name = "label33";
            this.label33.Size = new System.Drawing.Size(57, 12);
            this.label33.TabIndex = 22;
            this.label33.Text = "アクセパス :";
            // 
            // lstAcs
            // 
            this.lstAcs.ContextMenuStrip = this.cmAcs;
            this.lstAcs.FormattingEnabled = true;
            this.lstAcs.ItemHeight = 12;
            this.lstAcs.Location = new System.Drawing.Point(19, 65);
            this.lstAcs.Name = "lstAcs";
            this.lstAcs.ScrollAlwaysVisible = true;
            this.lstAcs.Size = new System.Drawing.Size(187, 244);
            this.lstAcs.TabIndex = 21;
            this.lstAcs.SelectedIndexChanged += new System.EventHandler(this.lstAcs_SelectedIndexChanged);
            // 
            // cmAcs
            // 
            this.cmAcs.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.MenuItem_AcsUp,
            this.MenuItem_AcsDown,
            this.toolStripSeparator1,
            this.MenuItem_AcsRemove});
            this.cmAcs.Name = "cmModel";
            this.cmAcs.Size = new System.Drawing.Size(218, 76);
            this.cmAcs.Opening += new System.ComponentModel.CancelEventHandler(this.cmAcs_Opening);
            // 
            // MenuItem_AcsUp
            // 
            this.MenuItem_AcsUp.Name = "MenuItem_AcsUp";
            this.MenuItem_AcsUp.ShortcutKeys = ((System.Windows.Forms.Keys)((((System.Windows.Forms.Keys.RButton | System.Windows.Forms.Keys.MButton) 
            | System.Windows.Forms.Keys.Space) 
            | System.Windows.Forms.Keys.Control)));
            this.MenuItem_AcsUp.Size = new System.Drawing.Size(217, 22);
            this.MenuItem_AcsUp.Text = "上へ移動(&U)";
            this.MenuItem_AcsUp.Click += new System.EventHandler(this.MenuItem_AcsUp_Click);
            // 
            // MenuItem_AcsDown
            // 
            this.MenuItem_AcsDown.Name = "MenuItem_AcsDown";
            this.MenuItem_AcsDown.ShortcutKeys = ((System.Windows.Forms.Keys)(((System.Windows.Forms.Keys.Back | System.Windows.Forms.Keys.Space) 
            | System.Windows.Forms.Keys.Control)));
            this.MenuItem_AcsDown.Size = new System.Drawing.Size(217, 22);
            this.MenuItem_AcsDown.Text = "下へ移動(&D)";
            this.MenuItem_AcsDown.Click += new System.EventHandler(this.MenuItem_AcsDown_Click);
            // 
            // toolStripSeparator1
            // 
            this.toolStripSeparator1.Name = "toolStripSeparator1";
            this.toolStripSeparator1.Size = new System.Drawing.Size(214, 6);
            // 
            // MenuItem_AcsRemove
            // 
            this.MenuItem_AcsRemove.Name = "MenuItem_AcsRemove";
            this.MenuItem_AcsRemove.ShortcutKeys = System.Windows.Forms.Keys.Delete;
            this.MenuItem_AcsRemove.Size = new System.Drawing.Size(217, 22);
            this.MenuItem_AcsRemove.Text = "アクセサリを削除(&R)";
            this.MenuItem_AcsRemove.Click += new System.EventHandler(this.MenuItem_AcsRemove_Click);
            // 
            // label34
            // 
            this.label34.AutoSize = true;
            this.label34.Location = new System.Drawing.Point(17, 50);
            this.label34.Name = "label34";
            this.label34.Size = new System.Drawing.Size(73, 12);
            this.label34.TabIndex = 20;
            this.label34.Text = "アクセサリリスト";
            // 
            // tabPage3
            // 
            this.tabPage3.BackColor = System.Drawing.SystemColors.Control;
            this.tabPage3.Controls.Add(this.chkEnableWav);
            this.tabPage3.Controls.Add(this.chkShowBmp);
            this.tabPage3.Controls.Add(this.txtAviPosZ);
            this.tabPage3.Controls.Add(this.txtBmpPosZ);
            this.tabPage3.Controls.Add(this.txtAviPosY);
            this.tabPage3.Controls.Add(this.txtBmpPosY);
            this.tabPage3.Controls.Add(this.txtAviPosX);
            this.tabPage3.Controls.Add(this.txtBmpPosX);
            this.tabPage3.Controls.Add(this.label19);
            this.tabPage3.Controls.Add(this.label15);
            this.tabPage3.Controls.Add(this.btnLoadAvi);
            this.tabPage3.Controls.Add(this.btnLoadBmp);
            this.tabPage3.Controls.Add(this.btnLoadWav);
            this.tabPage3.Controls.Add(this.txtAviPath);
            this.tabPage3.Controls.Add(this.label12);
            this.tabPage3.Controls.Add(this.txtBmpPath);
            this.tabPage3.Controls.Add(this.label11);
            this.tabPage3.Controls.Add(this.txtWavPath);
            this.tabPage3.Controls.Add(this.label10);
            this.tabPage3.Location = new System.Drawing.Point(4, 22);
            this.tabPage3.Name = "tabPage3";
            this.tabPage3.Size = new System.Drawing.Size(560, 330);
            this.tabPage3.TabIndex = 3;
            this.tabPage3.Text = "背景／音関連";
            // 
            // chkEnableWav
            // 
            this.chkEnableWav.AutoSize = true;
            this.chkEnableWav.Location = new System.Drawing.Point(81, 71);
            this.chkEnableWav.Name = "chkEnableWav";
            this.chkEnableWav.Size = new System.Drawing.Size(73, 16);
            this.chkEnableWav.TabIndex = 18;
            this.chkEnableWav.Text = "WAV有効";
            this.chkEnableWav.UseVisualStyleBackColor = true;
            this.chkEnableWav.CheckedChanged += new System.EventHandler(this.chkEnableWav_CheckedChanged);
            // 
            // chkShowBmp
            // 
            this.chkShowBmp.AutoSize = true;
            this.chkShowBmp.Location = new System.Drawing.Point(81, 147);
            this.chkShowBmp.Name = "chkShowBmp";
            this.chkShowBmp.Size = new System.Drawing.Size(72, 16);
            this.chkShowBmp.TabIndex = 18;
            this.chkShowBmp.Text = "BMP表示";
            this.chkShowBmp.UseVisualStyleBackColor = true;
            this.chkShowBmp.CheckedChanged += new System.EventHandler(this.chkShowBmp_CheckedChanged);
            // 
            // txtAviPosZ
            // 
            this.txtAviPosZ.Enabled = false;
            this.txtAviPosZ.Location = new System.Drawing.Point(421, 244);
            this.txtAviPosZ.Name = "txtAviPosZ";
            this.txtAviPosZ.Size = new System.Drawing.Size(74, 19);
            this.txtAviPosZ.TabIndex = 17;
            this.txtAviPosZ.Text = "0.0";
            this.txtAviPosZ.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            // 
            // txtBmpPosZ
            // 
            this.txtBmpPosZ.Enabled = false;
            this.txtBmpPosZ.Location = new System.Drawing.Point(421, 145);
            this.txtBmpPosZ.Name = "txtBmpPosZ";
            this.txtBmpPosZ.Size = new System.Drawing.Size(74, 19);
            this.txtBmpPosZ.TabIndex = 17;
            this.txtBmpPosZ.Text = "0.0";
            this.txtBmpPosZ.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            // 
            // txtAviPosY
            // 
            this.txtAviPosY.Enabled = false;
            this.txtAviPosY.Location = new System.Drawing.Point(341, 244);
            this.txtAviPosY.Name = "txtAviPosY";
            this.txtAviPosY.Size = new System.Drawing.Size(74, 19);
            this.txtAviPosY.TabIndex = 17;
            this.txtAviPosY.Text = "0.0";
            this.txtAviPosY.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            // 
            // txtBmpPosY
            // 
            this.txtBmpPosY.Enabled = false;
            this.txtBmpPosY.Location = new System.Drawing.Point(341, 145);
            this.txtBmpPosY.Name = "txtBmpPosY";
            this.txtBmpPosY.Size = new System.Drawing.Size(74, 19);
            this.txtBmpPosY.TabIndex = 17;
            this.txtBmpPosY.Text = "0.0";
            this.txtBmpPosY.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            // 
            // txtAviPosX
            // 
            this.txtAviPosX.Enabled = false;
            this.txtAviPosX.Location = new System.Drawing.Point(261, 244);
            this.txtAviPosX.Name = "txtAviPosX";
            this.txtAviPosX.Size = new System.Drawing.Size(74, 19);
            this.txtAviPosX.TabIndex = 17;
            this.txtAviPosX.Text = "0.0";
            this.txtAviPosX.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            // 
            // txtBmpPosX
            // 
            this.txtBmpPosX.Enabled = false;
            this.txtBmpPosX.Location = new System.Drawing.Point(261, 145);
            this.txtBmpPosX.Name = "txtBmpPosX";
            this.txtBmpPosX.Size = new System.Drawing.Size(74, 19);
            this.txtBmpPosX.TabIndex = 17;
            this.txtBmpPosX.Text = "0.0";
            this.txtBmpPosX.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            // 
            // label19
            // 
            this.label19.AutoSize = true;
            this.label19.Location = new System.Drawing.Point(177, 247);
            this.label19.Name = "label19";
            this.label19.Size = new System.Drawing.Size(78, 12);
            this.label19.TabIndex = 16;
            this.label19.Text = "AVI表示位置 :";
            // 
            // label15
            // 
            this.label15.AutoSize = true;
            this.label15.Location = new System.Drawing.Point(172, 148);
            this.label15.Name = "label15";
            this.label15.Size = new System.Drawing.Size(83, 12);
            this.label15.TabIndex = 16;
            this.label15.Text = "BMP表示位置 :";
            // 
            // btnLoadAvi
            // 
            this.btnLoadAvi.Location = new System.Drawing.Point(525, 204);
            this.btnLoadAvi.Name = "btnLoadAvi";
            this.btnLoadAvi.Size = new System.Drawing.Size(23, 22);
            this.btnLoadAvi.TabIndex = 15;
            this.btnLoadAvi.Text = "..";
            this.btnLoadAvi.UseVisualStyleBackColor = true;
            this.btnLoadAvi.Click += new System.EventHandler(this.btnLoadAvi_Click);
            // 
            // btnLoadBmp
            // 
            this.btnLoadBmp.Location = new System.Drawing.Point(525, 102);
            this.btnLoadBmp.Name = "btnLoadBmp";
            this.btnLoadBmp.Size = new System.Drawing.Size(23, 22);
            this.btnLoadBmp.TabIndex = 15;
            this.btnLoadBmp.Text = "..";
            this.btnLoadBmp.UseVisualStyleBackColor = true;
            this.btnLoadBmp.Click += new System.EventHandler(this.btnLoadBmp_Click);
            // 
            // btnLoadWav
            // 
            this.btnLoadWav.Location = new System.Drawing.Point(525, 39);
            this.btnLoadWav.Name = "btnLoadWav";
            this.btnLoadWav.Size = new System.Drawing.Size(23, 22);
            this.btnLoadWav.TabIndex = 15;
            this.btnLoadWav.Text = "..";
            this.btnLoadWav.UseVisualStyleBackColor = true;
            this.btnLoadWav.Click += new System.EventHandler(this.btnLoadWav_Click);
            // 
            // txtAviPath
            // 
            this.txtAviPath.Location = new System.Drawing.Point(83, 206);
            this.txtAviPath.Name = "txtAviPath";
            this.txtAviPath.Size = new System.Drawing.Size(436, 19);
            this.txtAviPath.TabIndex = 9;
            // 
            // label12
            // 
            this.label12.AutoSize = true;
            this.label12.Location = new System.Drawing.Point(38, 206);
            this.label12.Name = "label12";
            this.label12.Size = new System.Drawing.Size(30, 12);
            this.label12.TabIndex = 7;
            this.label12.Text = "AVI :";
            // 
            // txtBmpPath
            // 
            this.txtBmpPath.Location = new System.Drawing.Point(83, 104);
            this.txtBmpPath.Name = "txtBmpPath";
            this.txtBmpPath.Size = new System.Drawing.Size(436, 19);
            this.txtBmpPath.TabIndex = 11;
            // 
            // label11
            // 
            this.label11.AutoSize = true;
            this.label11.Location = new System.Drawing.Point(33, 107);
            this.label11.Name = "label11";
            this.label11.Size = new System.Drawing.Size(35, 12);
            this.label11.TabIndex = 6;
            this.label11.Text = "BMP :";
            // 
            // txtWavPath
            // 
            this.txtWavPath.Location = new System.Drawing.Point(83, 41);
            this.txtWavPath.Name = "txtWavPath";
            this.txtWavPath.Size = new System.Drawing.Size(436, 19);
            this.txtWavPath.TabIndex = 10;
            // 
            // label10
            // 
            this.label10.AutoSize = true;
            this.label10.Location = new System.Drawing.Point(34, 44);
            this.label10.Name = "label10";
            this.label10.Size = new System.Drawing.Size(32, 12);
            this.label10.TabIndex = 8;
            this.label10.Text = "WAV:";
            // 
            // PmmSplitForm
            // 
            this.AllowDrop = true;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(568, 382);
            this.Controls.Add(this.tabControl1);
            this.Controls.Add(this.menuStrip1);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MainMenuStrip = this.menuStrip1;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "PmmSplitForm";
            this.Text = "PmmSplitter";
            this.Shown += new System.EventHandler(this.PmmSplitForm_Shown);
            this.DragDrop += new System.Windows.Forms.DragEventHandler(this.Event_DragDrop);
            this.DragEnter += new System.Windows.Forms.DragEventHandler(this.Event_DragEnter);
            this.menuStrip1.ResumeLayout(false);
            this.menuStrip1.PerformLayout();
            this.tabControl1.ResumeLayout(false);
            this.tabPage0.ResumeLayout(false);
            this.tabPage0.PerformLayout();
            this.groupBox7.ResumeLayout(false);
            this.groupBox7.PerformLayout();
            this.groupBox6.ResumeLayout(false);
            this.groupBox6.PerformLayout();
            this.tabPage1.ResumeLayout(false);
            this.tabPage1.PerformLayout();
            this.groupBox4.ResumeLayout(false);
            this.groupBox4.PerformLayout();
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            this.cmModel.ResumeLayout(false);
            this.tabPage2.ResumeLayout(false);
            this.tabPage2.PerformLayout();
            this.groupBox3.ResumeLayout(false);
            this.groupBox3.PerformLayout();
            this.groupBox2.ResumeLayout(false);
            this.groupBox2.PerformLayout();
            this.cmAcs.ResumeLayout(false);
            this.tabPage3.ResumeLayout(false);
            this.tabPage3.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.MenuStrip menuStrip1;
        private System.Windows.Forms.ToolStripMenuItem MenuItem_File;
        private System.Windows.Forms.TabControl tabControl1;
        private System.Windows.Forms.TabPage tabPage1;
        private System.Windows.Forms.TabPage tabPage2;
        private System.Windows.Forms.ToolStripMenuItem MenuItem_Edit;
        private System.Windows.Forms.TextBox txtModelName;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.TextBox txtModelPath;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.ListBox lstModel;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.GroupBox groupBox1;
        private System.Windows.Forms.Label lblBoneKeyCount;
        private System.Windows.Forms.Label lblModelBoneCount;
        private System.Windows.Forms.Button btnGetVmdMotion;
        private System.Windows.Forms.Label label6;
        private System.Windows.Forms.Label label7;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.Label lblMotionLastFrame;
        private System.Windows.Forms.ContextMenuStrip cmModel;
        private System.Windows.Forms.ToolStripMenuItem MenuItem_ModelUp;
        private System.Windows.Forms.ToolStripMenuItem MenuItem_ModelDown;
        private System.Windows.Forms.ToolStripSeparator toolStripMenuItem1;
        private System.Windows.Forms.ToolStripMenuItem MenuItem_ModelRemove;
        private System.Windows.Forms.Label lblCameraKeyCount;
        private System.Windows.Forms.Label label17;
        private System.Windows.Forms.Label lblLightKeyCount;
        private System.Windows.Forms.Label label21;
        private System.Windows.Forms.TabPage tabPage3;
        private System.Windows.Forms.TextBox txtAviPath;
        private System.Windows.Forms.Label label12;
        private System.Windows.Forms.TextBox txtBmpPath;
        private System.Windows.Forms.Label label11;
        private System.Windows.Forms.TextBox txtWavPath;
        private System.Windows.Forms.Label label10;
        private System.Windows.Forms.Button btnOpenModel;
        private System.Windows.Forms.Button btnLoadAvi;
        private System.Windows.Forms.Button btnLoadBmp;
        private System.Windows.Forms.Button btnLoadWav;
        private System.Windows.Forms.ContextMenuStrip cmAcs;
        private System.Windows.Forms.ToolStripMenuItem MenuItem_AcsUp;
        private System.Windows.Forms.ToolStripMenuItem MenuItem_AcsDown;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator1;
        private System.Windows.Forms.ToolStripMenuItem MenuItem_AcsRemove;
        private System.Windows.Forms.ToolStripMenuItem MenuItem_Open;
        private System.Windows.Forms.ToolStripMenuItem MenuItem_SaveAs;
        private System.Windows.Forms.TextBox txtFrameModelName;
        private System.Windows.Forms.Label label25;
        private System.Windows.Forms.Label lblModelSkinCount;
        private System.Windows.Forms.Label label27;
        private System.Windows.Forms.Label lblModelIKCount;
        private System.Windows.Forms.Label label29;
        private System.Windows.Forms.Label lblModelIndex;
        private System.Windows.Forms.Label lblModelID;
        private System.Windows.Forms.Label label30;
        private System.Windows.Forms.Label label28;
        private System.Windows.Forms.CheckBox chkModelVisible;
        private System.Windows.Forms.Label lblVisibleKeyCount;
        private System.Windows.Forms.Label lblSkinKeyCount;
        private System.Windows.Forms.Label label35;
        private System.Windows.Forms.Label label5;
        private System.Windows.Forms.GroupBox groupBox4;
        private System.Windows.Forms.Button btnOpenAcs;
        private System.Windows.Forms.TextBox txtAcsName;
        private System.Windows.Forms.Label label32;
        private System.Windows.Forms.TextBox txtAcsPath;
        private System.Windows.Forms.Label label33;
        private System.Windows.Forms.ListBox lstAcs;
        private System.Windows.Forms.Label label34;
        private System.Windows.Forms.GroupBox groupBox2;
        private System.Windows.Forms.GroupBox groupBox3;
        private System.Windows.Forms.Label lblAcsIndex;
        private System.Windows.Forms.Label lblAcsID;
        private System.Windows.Forms.Label lblAcsKeyCount;
        private System.Windows.Forms.Label label37;
        private System.Windows.Forms.Label label38;
        private System.Windows.Forms.Label label39;
        private System.Windows.Forms.TextBox txtFrameAcsName;
        private System.Windows.Forms.Label label41;
        private System.Windows.Forms.TabPage tabPage0;
        private System.Windows.Forms.GroupBox groupBox7;
        private System.Windows.Forms.CheckBox chkFlag12_Ap1;
        private System.Windows.Forms.CheckBox chkFlag13_Ap2;
        private System.Windows.Forms.CheckBox chkFlag17_Ap0Rest;
        private System.Windows.Forms.CheckBox chkFlag14_Ap3;
        private System.Windows.Forms.CheckBox chkFlag16_Ap5;
        private System.Windows.Forms.CheckBox chkFlag15_Ap4;
        private System.Windows.Forms.GroupBox groupBox6;
        private System.Windows.Forms.CheckBox chkFlag1_Header;
        private System.Windows.Forms.CheckBox chkFlag2_Model;
        private System.Windows.Forms.CheckBox chkFlag3_Camera;
        private System.Windows.Forms.CheckBox chkFlag4_Light;
        private System.Windows.Forms.CheckBox chkFlag5_Acs;
        private System.Windows.Forms.CheckBox chkFlag6_Frame;
        private System.Windows.Forms.CheckBox chkFlag7_Wav;
        private System.Windows.Forms.CheckBox chkFlag11_DefaultOk;
        private System.Windows.Forms.CheckBox chkFlag8_Avi;
        private System.Windows.Forms.CheckBox chkFlag10_View;
        private System.Windows.Forms.CheckBox chkFlag9_Bmp;
        private System.Windows.Forms.Label label14;
        private System.Windows.Forms.Label lblRestBufferCount;
        private System.Windows.Forms.Label lblModelCount;
        private System.Windows.Forms.Label lblAcsCount;
        private System.Windows.Forms.TextBox txtBmpPosZ;
        private System.Windows.Forms.TextBox txtBmpPosY;
        private System.Windows.Forms.TextBox txtBmpPosX;
        private System.Windows.Forms.Label label15;
        private System.Windows.Forms.TextBox txtAviPosZ;
        private System.Windows.Forms.TextBox txtAviPosY;
        private System.Windows.Forms.TextBox txtAviPosX;
        private System.Windows.Forms.Label label19;
        private System.Windows.Forms.CheckBox chkModelAddition;
        private System.Windows.Forms.CheckBox chkAcsAddition;
        private System.Windows.Forms.CheckBox chkShowBmp;
        private System.Windows.Forms.CheckBox chkEnableWav;
        private System.Windows.Forms.ToolStripMenuItem MenuItem_SaveAllModelMotion;
        private System.Windows.Forms.ToolStripMenuItem MenuItem_SaveCameraLight;
        private System.Windows.Forms.ToolStripSeparator toolStripMenuItem2;
        private System.Windows.Forms.ToolStripMenuItem MenuItem_ReplaceModel;
        private System.Windows.Forms.ToolStripMenuItem MenuItem_ForceVerify;
        private System.Windows.Forms.ToolStripSeparator toolStripMenuItem3;
    }
}
