namespace BIM_M_13x_SerialCom
{
    partial class BIM_M_13x_SerialCom_Form
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        private void InitializeComponent()
        {
            this.tbc_SerialCom = new System.Windows.Forms.TabControl();
            this.tbp_ComObj = new System.Windows.Forms.TabPage();
            this.BTN_ComObjGetType = new System.Windows.Forms.Button();
            this.TBX_ObjNumGT = new System.Windows.Forms.TextBox();
            this.LBL_ObjNumGT = new System.Windows.Forms.Label();
            this.LBL_ComObjGetType = new System.Windows.Forms.Label();
            this.TBX_FlagsByte = new System.Windows.Forms.TextBox();
            this.LBL_DataSRF = new System.Windows.Forms.Label();
            this.BTN_ComObjSetRamFlags = new System.Windows.Forms.Button();
            this.TBX_ObjNumSRF = new System.Windows.Forms.TextBox();
            this.LBL_ObjNumSRF = new System.Windows.Forms.Label();
            this.LBL_ComObjSetRamFlags = new System.Windows.Forms.Label();
            this.BTN_ComObjValueReadRequest = new System.Windows.Forms.Button();
            this.TBX_ObjNumVRR = new System.Windows.Forms.TextBox();
            this.LBL_ObjNumVRR = new System.Windows.Forms.Label();
            this.LBL_ComObjValueReadRequest = new System.Windows.Forms.Label();
            this.BTN_ComObjReadRequest = new System.Windows.Forms.Button();
            this.TBX_ObjNumRR = new System.Windows.Forms.TextBox();
            this.LBL_ObjNumRR = new System.Windows.Forms.Label();
            this.LBL_ComObjReadRequest = new System.Windows.Forms.Label();
            this.LBL_DataWR = new System.Windows.Forms.Label();
            this.TBX_ObjNumWR = new System.Windows.Forms.TextBox();
            this.LBL_ObjNumWR = new System.Windows.Forms.Label();
            this.LBL_ComObjWriteRequest = new System.Windows.Forms.Label();
            this.TBX_SendData = new System.Windows.Forms.TextBox();
            this.BTN_ComObjWriteRequest = new System.Windows.Forms.Button();
            this.tbp_GrpAddr = new System.Windows.Forms.TabPage();
            this.CBX_Less7Bit_ReR = new System.Windows.Forms.CheckBox();
            this.LBL_GrpAddrDataReR = new System.Windows.Forms.Label();
            this.TBX_GrpAddrSendDataReR = new System.Windows.Forms.TextBox();
            this.CBX_Less7Bit_WR = new System.Windows.Forms.CheckBox();
            this.LBL_GrpAddrDataWR = new System.Windows.Forms.Label();
            this.TBX_GrpAddrSendData = new System.Windows.Forms.TextBox();
            this.BTN_GrpAddrResponseRequest = new System.Windows.Forms.Button();
            this.TBX_GrpAddrReR = new System.Windows.Forms.TextBox();
            this.LBL_GrpAddrReR = new System.Windows.Forms.Label();
            this.LBL_GrpAddrResponseRequest = new System.Windows.Forms.Label();
            this.BTN_GrpAddrReadRequest = new System.Windows.Forms.Button();
            this.TBX_GrpAddrRR = new System.Windows.Forms.TextBox();
            this.LBL_GrpAddrRR = new System.Windows.Forms.Label();
            this.LBL_GrpAddrReadRequest = new System.Windows.Forms.Label();
            this.BTN_GrpAddrWriteRequest = new System.Windows.Forms.Button();
            this.TBX_GrpAddrWR = new System.Windows.Forms.TextBox();
            this.LBL_GrpAddrWR = new System.Windows.Forms.Label();
            this.LBL_GrpAddrWriteRequest = new System.Windows.Forms.Label();
            this.LBL_TelCount = new System.Windows.Forms.Label();
            this.BTN_ClearLSBData = new System.Windows.Forms.Button();
            this.LSB_Data = new System.Windows.Forms.ListBox();
            this.BTN_Connect = new System.Windows.Forms.Button();
            this.CBX_SerialPort = new System.Windows.Forms.ComboBox();
            this.LBL_SerialPort = new System.Windows.Forms.Label();
            this.GRB_System = new System.Windows.Forms.GroupBox();
            this.RBTN_Linux = new System.Windows.Forms.RadioButton();
            this.RBTN_Windows = new System.Windows.Forms.RadioButton();
            this.tbc_SerialCom.SuspendLayout();
            this.tbp_ComObj.SuspendLayout();
            this.tbp_GrpAddr.SuspendLayout();
            this.GRB_System.SuspendLayout();
            this.SuspendLayout();
            // 
            // tbc_SerialCom
            // 
            this.tbc_SerialCom.Controls.Add(this.tbp_ComObj);
            this.tbc_SerialCom.Controls.Add(this.tbp_GrpAddr);
            this.tbc_SerialCom.Location = new System.Drawing.Point(9, 58);
            this.tbc_SerialCom.Name = "tbc_SerialCom";
            this.tbc_SerialCom.SelectedIndex = 0;
            this.tbc_SerialCom.Size = new System.Drawing.Size(668, 209);
            this.tbc_SerialCom.TabIndex = 0;
            this.tbc_SerialCom.MouseDown += new System.Windows.Forms.MouseEventHandler(this.tbc_SerialCom_MouseDown);
            // 
            // tbp_ComObj
            // 
            this.tbp_ComObj.Controls.Add(this.BTN_ComObjGetType);
            this.tbp_ComObj.Controls.Add(this.TBX_ObjNumGT);
            this.tbp_ComObj.Controls.Add(this.LBL_ObjNumGT);
            this.tbp_ComObj.Controls.Add(this.LBL_ComObjGetType);
            this.tbp_ComObj.Controls.Add(this.TBX_FlagsByte);
            this.tbp_ComObj.Controls.Add(this.LBL_DataSRF);
            this.tbp_ComObj.Controls.Add(this.BTN_ComObjSetRamFlags);
            this.tbp_ComObj.Controls.Add(this.TBX_ObjNumSRF);
            this.tbp_ComObj.Controls.Add(this.LBL_ObjNumSRF);
            this.tbp_ComObj.Controls.Add(this.LBL_ComObjSetRamFlags);
            this.tbp_ComObj.Controls.Add(this.BTN_ComObjValueReadRequest);
            this.tbp_ComObj.Controls.Add(this.TBX_ObjNumVRR);
            this.tbp_ComObj.Controls.Add(this.LBL_ObjNumVRR);
            this.tbp_ComObj.Controls.Add(this.LBL_ComObjValueReadRequest);
            this.tbp_ComObj.Controls.Add(this.BTN_ComObjReadRequest);
            this.tbp_ComObj.Controls.Add(this.TBX_ObjNumRR);
            this.tbp_ComObj.Controls.Add(this.LBL_ObjNumRR);
            this.tbp_ComObj.Controls.Add(this.LBL_ComObjReadRequest);
            this.tbp_ComObj.Controls.Add(this.LBL_DataWR);
            this.tbp_ComObj.Controls.Add(this.TBX_ObjNumWR);
            this.tbp_ComObj.Controls.Add(this.LBL_ObjNumWR);
            this.tbp_ComObj.Controls.Add(this.LBL_ComObjWriteRequest);
            this.tbp_ComObj.Controls.Add(this.TBX_SendData);
            this.tbp_ComObj.Controls.Add(this.BTN_ComObjWriteRequest);
            this.tbp_ComObj.Location = new System.Drawing.Point(4, 22);
            this.tbp_ComObj.Name = "tbp_ComObj";
            this.tbp_ComObj.Padding = new System.Windows.Forms.Padding(3);
            this.tbp_ComObj.Size = new System.Drawing.Size(660, 183);
            this.tbp_ComObj.TabIndex = 0;
            this.tbp_ComObj.Text = "Communication objects";
            this.tbp_ComObj.UseVisualStyleBackColor = true;
            // 
            // BTN_ComObjGetType
            // 
            this.BTN_ComObjGetType.Location = new System.Drawing.Point(581, 146);
            this.BTN_ComObjGetType.Name = "BTN_ComObjGetType";
            this.BTN_ComObjGetType.Size = new System.Drawing.Size(70, 29);
            this.BTN_ComObjGetType.TabIndex = 26;
            this.BTN_ComObjGetType.Text = "Send";
            this.BTN_ComObjGetType.UseVisualStyleBackColor = true;
            this.BTN_ComObjGetType.Click += new System.EventHandler(this.BTN_ComObjGetType_Click);
            // 
            // TBX_ObjNumGT
            // 
            this.TBX_ObjNumGT.Location = new System.Drawing.Point(226, 151);
            this.TBX_ObjNumGT.Name = "TBX_ObjNumGT";
            this.TBX_ObjNumGT.Size = new System.Drawing.Size(35, 20);
            this.TBX_ObjNumGT.TabIndex = 25;
            this.TBX_ObjNumGT.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            // 
            // LBL_ObjNumGT
            // 
            this.LBL_ObjNumGT.AutoSize = true;
            this.LBL_ObjNumGT.Location = new System.Drawing.Point(172, 154);
            this.LBL_ObjNumGT.Name = "LBL_ObjNumGT";
            this.LBL_ObjNumGT.Size = new System.Drawing.Size(48, 13);
            this.LBL_ObjNumGT.TabIndex = 24;
            this.LBL_ObjNumGT.Text = "ObjNum:";
            // 
            // LBL_ComObjGetType
            // 
            this.LBL_ComObjGetType.AutoSize = true;
            this.LBL_ComObjGetType.Location = new System.Drawing.Point(5, 154);
            this.LBL_ComObjGetType.Name = "LBL_ComObjGetType";
            this.LBL_ComObjGetType.Size = new System.Drawing.Size(117, 13);
            this.LBL_ComObjGetType.TabIndex = 23;
            this.LBL_ComObjGetType.Text = "ComObj value get type:";
            // 
            // TBX_FlagsByte
            // 
            this.TBX_FlagsByte.Location = new System.Drawing.Point(324, 116);
            this.TBX_FlagsByte.Name = "TBX_FlagsByte";
            this.TBX_FlagsByte.Size = new System.Drawing.Size(35, 20);
            this.TBX_FlagsByte.TabIndex = 22;
            this.TBX_FlagsByte.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            // 
            // LBL_DataSRF
            // 
            this.LBL_DataSRF.AutoSize = true;
            this.LBL_DataSRF.Location = new System.Drawing.Point(262, 119);
            this.LBL_DataSRF.Name = "LBL_DataSRF";
            this.LBL_DataSRF.Size = new System.Drawing.Size(56, 13);
            this.LBL_DataSRF.TabIndex = 21;
            this.LBL_DataSRF.Text = "FlagsByte:";
            // 
            // BTN_ComObjSetRamFlags
            // 
            this.BTN_ComObjSetRamFlags.Location = new System.Drawing.Point(581, 111);
            this.BTN_ComObjSetRamFlags.Name = "BTN_ComObjSetRamFlags";
            this.BTN_ComObjSetRamFlags.Size = new System.Drawing.Size(70, 29);
            this.BTN_ComObjSetRamFlags.TabIndex = 20;
            this.BTN_ComObjSetRamFlags.Text = "Send";
            this.BTN_ComObjSetRamFlags.UseVisualStyleBackColor = true;
            this.BTN_ComObjSetRamFlags.Click += new System.EventHandler(this.BTN_ComObjSetRamFlags_Click);
            // 
            // TBX_ObjNumSRF
            // 
            this.TBX_ObjNumSRF.Location = new System.Drawing.Point(226, 116);
            this.TBX_ObjNumSRF.Name = "TBX_ObjNumSRF";
            this.TBX_ObjNumSRF.Size = new System.Drawing.Size(35, 20);
            this.TBX_ObjNumSRF.TabIndex = 19;
            this.TBX_ObjNumSRF.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            // 
            // LBL_ObjNumSRF
            // 
            this.LBL_ObjNumSRF.AutoSize = true;
            this.LBL_ObjNumSRF.Location = new System.Drawing.Point(172, 119);
            this.LBL_ObjNumSRF.Name = "LBL_ObjNumSRF";
            this.LBL_ObjNumSRF.Size = new System.Drawing.Size(48, 13);
            this.LBL_ObjNumSRF.TabIndex = 18;
            this.LBL_ObjNumSRF.Text = "ObjNum:";
            // 
            // LBL_ComObjSetRamFlags
            // 
            this.LBL_ComObjSetRamFlags.AutoSize = true;
            this.LBL_ComObjSetRamFlags.Location = new System.Drawing.Point(5, 119);
            this.LBL_ComObjSetRamFlags.Name = "LBL_ComObjSetRamFlags";
            this.LBL_ComObjSetRamFlags.Size = new System.Drawing.Size(109, 13);
            this.LBL_ComObjSetRamFlags.TabIndex = 17;
            this.LBL_ComObjSetRamFlags.Text = "ComObj set ram flags:";
            // 
            // BTN_ComObjValueReadRequest
            // 
            this.BTN_ComObjValueReadRequest.Location = new System.Drawing.Point(581, 76);
            this.BTN_ComObjValueReadRequest.Name = "BTN_ComObjValueReadRequest";
            this.BTN_ComObjValueReadRequest.Size = new System.Drawing.Size(70, 29);
            this.BTN_ComObjValueReadRequest.TabIndex = 16;
            this.BTN_ComObjValueReadRequest.Text = "Send";
            this.BTN_ComObjValueReadRequest.UseVisualStyleBackColor = true;
            this.BTN_ComObjValueReadRequest.Click += new System.EventHandler(this.BTN_ComObjValueReadRequest_Click);
            // 
            // TBX_ObjNumVRR
            // 
            this.TBX_ObjNumVRR.Location = new System.Drawing.Point(226, 81);
            this.TBX_ObjNumVRR.Name = "TBX_ObjNumVRR";
            this.TBX_ObjNumVRR.Size = new System.Drawing.Size(35, 20);
            this.TBX_ObjNumVRR.TabIndex = 15;
            this.TBX_ObjNumVRR.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            // 
            // LBL_ObjNumVRR
            // 
            this.LBL_ObjNumVRR.AutoSize = true;
            this.LBL_ObjNumVRR.Location = new System.Drawing.Point(172, 84);
            this.LBL_ObjNumVRR.Name = "LBL_ObjNumVRR";
            this.LBL_ObjNumVRR.Size = new System.Drawing.Size(48, 13);
            this.LBL_ObjNumVRR.TabIndex = 14;
            this.LBL_ObjNumVRR.Text = "ObjNum:";
            // 
            // LBL_ComObjValueReadRequest
            // 
            this.LBL_ComObjValueReadRequest.AutoSize = true;
            this.LBL_ComObjValueReadRequest.Location = new System.Drawing.Point(5, 84);
            this.LBL_ComObjValueReadRequest.Name = "LBL_ComObjValueReadRequest";
            this.LBL_ComObjValueReadRequest.Size = new System.Drawing.Size(138, 13);
            this.LBL_ComObjValueReadRequest.TabIndex = 13;
            this.LBL_ComObjValueReadRequest.Text = "ComObj value read request:";
            // 
            // BTN_ComObjReadRequest
            // 
            this.BTN_ComObjReadRequest.Location = new System.Drawing.Point(581, 41);
            this.BTN_ComObjReadRequest.Name = "BTN_ComObjReadRequest";
            this.BTN_ComObjReadRequest.Size = new System.Drawing.Size(70, 29);
            this.BTN_ComObjReadRequest.TabIndex = 12;
            this.BTN_ComObjReadRequest.Text = "Send";
            this.BTN_ComObjReadRequest.UseVisualStyleBackColor = true;
            this.BTN_ComObjReadRequest.Click += new System.EventHandler(this.BTN_ComObjReadRequest_Click);
            // 
            // TBX_ObjNumRR
            // 
            this.TBX_ObjNumRR.Location = new System.Drawing.Point(226, 46);
            this.TBX_ObjNumRR.Name = "TBX_ObjNumRR";
            this.TBX_ObjNumRR.Size = new System.Drawing.Size(35, 20);
            this.TBX_ObjNumRR.TabIndex = 11;
            this.TBX_ObjNumRR.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            // 
            // LBL_ObjNumRR
            // 
            this.LBL_ObjNumRR.AutoSize = true;
            this.LBL_ObjNumRR.Location = new System.Drawing.Point(172, 49);
            this.LBL_ObjNumRR.Name = "LBL_ObjNumRR";
            this.LBL_ObjNumRR.Size = new System.Drawing.Size(48, 13);
            this.LBL_ObjNumRR.TabIndex = 10;
            this.LBL_ObjNumRR.Text = "ObjNum:";
            // 
            // LBL_ComObjReadRequest
            // 
            this.LBL_ComObjReadRequest.AutoSize = true;
            this.LBL_ComObjReadRequest.Location = new System.Drawing.Point(5, 49);
            this.LBL_ComObjReadRequest.Name = "LBL_ComObjReadRequest";
            this.LBL_ComObjReadRequest.Size = new System.Drawing.Size(109, 13);
            this.LBL_ComObjReadRequest.TabIndex = 9;
            this.LBL_ComObjReadRequest.Text = "ComObj read request:";
            // 
            // LBL_DataWR
            // 
            this.LBL_DataWR.AutoSize = true;
            this.LBL_DataWR.Location = new System.Drawing.Point(262, 13);
            this.LBL_DataWR.Name = "LBL_DataWR";
            this.LBL_DataWR.Size = new System.Drawing.Size(33, 13);
            this.LBL_DataWR.TabIndex = 8;
            this.LBL_DataWR.Text = "Data:";
            // 
            // TBX_ObjNumWR
            // 
            this.TBX_ObjNumWR.Location = new System.Drawing.Point(226, 11);
            this.TBX_ObjNumWR.Name = "TBX_ObjNumWR";
            this.TBX_ObjNumWR.Size = new System.Drawing.Size(35, 20);
            this.TBX_ObjNumWR.TabIndex = 7;
            this.TBX_ObjNumWR.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            // 
            // LBL_ObjNumWR
            // 
            this.LBL_ObjNumWR.AutoSize = true;
            this.LBL_ObjNumWR.Location = new System.Drawing.Point(172, 14);
            this.LBL_ObjNumWR.Name = "LBL_ObjNumWR";
            this.LBL_ObjNumWR.Size = new System.Drawing.Size(48, 13);
            this.LBL_ObjNumWR.TabIndex = 6;
            this.LBL_ObjNumWR.Text = "ObjNum:";
            // 
            // LBL_ComObjWriteRequest
            // 
            this.LBL_ComObjWriteRequest.AutoSize = true;
            this.LBL_ComObjWriteRequest.Location = new System.Drawing.Point(5, 13);
            this.LBL_ComObjWriteRequest.Name = "LBL_ComObjWriteRequest";
            this.LBL_ComObjWriteRequest.Size = new System.Drawing.Size(110, 13);
            this.LBL_ComObjWriteRequest.TabIndex = 4;
            this.LBL_ComObjWriteRequest.Text = "ComObj write request:";
            // 
            // TBX_SendData
            // 
            this.TBX_SendData.Location = new System.Drawing.Point(324, 11);
            this.TBX_SendData.Name = "TBX_SendData";
            this.TBX_SendData.Size = new System.Drawing.Size(251, 20);
            this.TBX_SendData.TabIndex = 3;
            // 
            // BTN_ComObjWriteRequest
            // 
            this.BTN_ComObjWriteRequest.Location = new System.Drawing.Point(581, 6);
            this.BTN_ComObjWriteRequest.Name = "BTN_ComObjWriteRequest";
            this.BTN_ComObjWriteRequest.Size = new System.Drawing.Size(70, 29);
            this.BTN_ComObjWriteRequest.TabIndex = 2;
            this.BTN_ComObjWriteRequest.Text = "Send";
            this.BTN_ComObjWriteRequest.UseVisualStyleBackColor = true;
            this.BTN_ComObjWriteRequest.Click += new System.EventHandler(this.BTN_ComObjWriteRequest_Click);
            // 
            // tbp_GrpAddr
            // 
            this.tbp_GrpAddr.Controls.Add(this.CBX_Less7Bit_ReR);
            this.tbp_GrpAddr.Controls.Add(this.LBL_GrpAddrDataReR);
            this.tbp_GrpAddr.Controls.Add(this.TBX_GrpAddrSendDataReR);
            this.tbp_GrpAddr.Controls.Add(this.CBX_Less7Bit_WR);
            this.tbp_GrpAddr.Controls.Add(this.LBL_GrpAddrDataWR);
            this.tbp_GrpAddr.Controls.Add(this.TBX_GrpAddrSendData);
            this.tbp_GrpAddr.Controls.Add(this.BTN_GrpAddrResponseRequest);
            this.tbp_GrpAddr.Controls.Add(this.TBX_GrpAddrReR);
            this.tbp_GrpAddr.Controls.Add(this.LBL_GrpAddrReR);
            this.tbp_GrpAddr.Controls.Add(this.LBL_GrpAddrResponseRequest);
            this.tbp_GrpAddr.Controls.Add(this.BTN_GrpAddrReadRequest);
            this.tbp_GrpAddr.Controls.Add(this.TBX_GrpAddrRR);
            this.tbp_GrpAddr.Controls.Add(this.LBL_GrpAddrRR);
            this.tbp_GrpAddr.Controls.Add(this.LBL_GrpAddrReadRequest);
            this.tbp_GrpAddr.Controls.Add(this.BTN_GrpAddrWriteRequest);
            this.tbp_GrpAddr.Controls.Add(this.TBX_GrpAddrWR);
            this.tbp_GrpAddr.Controls.Add(this.LBL_GrpAddrWR);
            this.tbp_GrpAddr.Controls.Add(this.LBL_GrpAddrWriteRequest);
            this.tbp_GrpAddr.Location = new System.Drawing.Point(4, 22);
            this.tbp_GrpAddr.Name = "tbp_GrpAddr";
            this.tbp_GrpAddr.Padding = new System.Windows.Forms.Padding(3);
            this.tbp_GrpAddr.Size = new System.Drawing.Size(660, 183);
            this.tbp_GrpAddr.TabIndex = 1;
            this.tbp_GrpAddr.Text = "Group addresses";
            this.tbp_GrpAddr.UseVisualStyleBackColor = true;
            // 
            // CBX_Less7Bit_ReR
            // 
            this.CBX_Less7Bit_ReR.AutoSize = true;
            this.CBX_Less7Bit_ReR.Location = new System.Drawing.Point(509, 83);
            this.CBX_Less7Bit_ReR.Name = "CBX_Less7Bit_ReR";
            this.CBX_Less7Bit_ReR.Size = new System.Drawing.Size(66, 17);
            this.CBX_Less7Bit_ReR.TabIndex = 24;
            this.CBX_Less7Bit_ReR.Text = "Less7Bit";
            this.CBX_Less7Bit_ReR.UseVisualStyleBackColor = true;
            // 
            // LBL_GrpAddrDataReR
            // 
            this.LBL_GrpAddrDataReR.AutoSize = true;
            this.LBL_GrpAddrDataReR.Location = new System.Drawing.Point(262, 83);
            this.LBL_GrpAddrDataReR.Name = "LBL_GrpAddrDataReR";
            this.LBL_GrpAddrDataReR.Size = new System.Drawing.Size(33, 13);
            this.LBL_GrpAddrDataReR.TabIndex = 23;
            this.LBL_GrpAddrDataReR.Text = "Data:";
            // 
            // TBX_GrpAddrSendDataReR
            // 
            this.TBX_GrpAddrSendDataReR.Location = new System.Drawing.Point(301, 81);
            this.TBX_GrpAddrSendDataReR.Name = "TBX_GrpAddrSendDataReR";
            this.TBX_GrpAddrSendDataReR.Size = new System.Drawing.Size(199, 20);
            this.TBX_GrpAddrSendDataReR.TabIndex = 22;
            // 
            // CBX_Less7Bit_WR
            // 
            this.CBX_Less7Bit_WR.AutoSize = true;
            this.CBX_Less7Bit_WR.Location = new System.Drawing.Point(509, 13);
            this.CBX_Less7Bit_WR.Name = "CBX_Less7Bit_WR";
            this.CBX_Less7Bit_WR.Size = new System.Drawing.Size(66, 17);
            this.CBX_Less7Bit_WR.TabIndex = 21;
            this.CBX_Less7Bit_WR.Text = "Less7Bit";
            this.CBX_Less7Bit_WR.UseVisualStyleBackColor = true;
            // 
            // LBL_GrpAddrDataWR
            // 
            this.LBL_GrpAddrDataWR.AutoSize = true;
            this.LBL_GrpAddrDataWR.Location = new System.Drawing.Point(262, 13);
            this.LBL_GrpAddrDataWR.Name = "LBL_GrpAddrDataWR";
            this.LBL_GrpAddrDataWR.Size = new System.Drawing.Size(33, 13);
            this.LBL_GrpAddrDataWR.TabIndex = 20;
            this.LBL_GrpAddrDataWR.Text = "Data:";
            // 
            // TBX_GrpAddrSendData
            // 
            this.TBX_GrpAddrSendData.Location = new System.Drawing.Point(301, 11);
            this.TBX_GrpAddrSendData.Name = "TBX_GrpAddrSendData";
            this.TBX_GrpAddrSendData.Size = new System.Drawing.Size(199, 20);
            this.TBX_GrpAddrSendData.TabIndex = 19;
            // 
            // BTN_GrpAddrResponseRequest
            // 
            this.BTN_GrpAddrResponseRequest.Location = new System.Drawing.Point(581, 76);
            this.BTN_GrpAddrResponseRequest.Name = "BTN_GrpAddrResponseRequest";
            this.BTN_GrpAddrResponseRequest.Size = new System.Drawing.Size(70, 29);
            this.BTN_GrpAddrResponseRequest.TabIndex = 18;
            this.BTN_GrpAddrResponseRequest.Text = "Send";
            this.BTN_GrpAddrResponseRequest.UseVisualStyleBackColor = true;
            this.BTN_GrpAddrResponseRequest.Click += new System.EventHandler(this.BTN_GrpAddrResponseRequest_Click);
            // 
            // TBX_GrpAddrReR
            // 
            this.TBX_GrpAddrReR.Location = new System.Drawing.Point(226, 81);
            this.TBX_GrpAddrReR.Name = "TBX_GrpAddrReR";
            this.TBX_GrpAddrReR.Size = new System.Drawing.Size(35, 20);
            this.TBX_GrpAddrReR.TabIndex = 17;
            this.TBX_GrpAddrReR.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            // 
            // LBL_GrpAddrReR
            // 
            this.LBL_GrpAddrReR.AutoSize = true;
            this.LBL_GrpAddrReR.Location = new System.Drawing.Point(172, 84);
            this.LBL_GrpAddrReR.Name = "LBL_GrpAddrReR";
            this.LBL_GrpAddrReR.Size = new System.Drawing.Size(49, 13);
            this.LBL_GrpAddrReR.TabIndex = 16;
            this.LBL_GrpAddrReR.Text = "GrpAddr:";
            // 
            // LBL_GrpAddrResponseRequest
            // 
            this.LBL_GrpAddrResponseRequest.AutoSize = true;
            this.LBL_GrpAddrResponseRequest.Location = new System.Drawing.Point(5, 84);
            this.LBL_GrpAddrResponseRequest.Name = "LBL_GrpAddrResponseRequest";
            this.LBL_GrpAddrResponseRequest.Size = new System.Drawing.Size(133, 13);
            this.LBL_GrpAddrResponseRequest.TabIndex = 15;
            this.LBL_GrpAddrResponseRequest.Text = "GrpAddr response request:";
            // 
            // BTN_GrpAddrReadRequest
            // 
            this.BTN_GrpAddrReadRequest.Location = new System.Drawing.Point(581, 41);
            this.BTN_GrpAddrReadRequest.Name = "BTN_GrpAddrReadRequest";
            this.BTN_GrpAddrReadRequest.Size = new System.Drawing.Size(70, 29);
            this.BTN_GrpAddrReadRequest.TabIndex = 14;
            this.BTN_GrpAddrReadRequest.Text = "Send";
            this.BTN_GrpAddrReadRequest.UseVisualStyleBackColor = true;
            this.BTN_GrpAddrReadRequest.Click += new System.EventHandler(this.BTN_GrpAddrReadRequest_Click);
            // 
            // TBX_GrpAddrRR
            // 
            this.TBX_GrpAddrRR.Location = new System.Drawing.Point(226, 46);
            this.TBX_GrpAddrRR.Name = "TBX_GrpAddrRR";
            this.TBX_GrpAddrRR.Size = new System.Drawing.Size(35, 20);
            this.TBX_GrpAddrRR.TabIndex = 13;
            this.TBX_GrpAddrRR.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            // 
            // LBL_GrpAddrRR
            // 
            this.LBL_GrpAddrRR.AutoSize = true;
            this.LBL_GrpAddrRR.Location = new System.Drawing.Point(172, 49);
            this.LBL_GrpAddrRR.Name = "LBL_GrpAddrRR";
            this.LBL_GrpAddrRR.Size = new System.Drawing.Size(49, 13);
            this.LBL_GrpAddrRR.TabIndex = 12;
            this.LBL_GrpAddrRR.Text = "GrpAddr:";
            // 
            // LBL_GrpAddrReadRequest
            // 
            this.LBL_GrpAddrReadRequest.AutoSize = true;
            this.LBL_GrpAddrReadRequest.Location = new System.Drawing.Point(5, 49);
            this.LBL_GrpAddrReadRequest.Name = "LBL_GrpAddrReadRequest";
            this.LBL_GrpAddrReadRequest.Size = new System.Drawing.Size(111, 13);
            this.LBL_GrpAddrReadRequest.TabIndex = 11;
            this.LBL_GrpAddrReadRequest.Text = "GrpAddr read request:";
            // 
            // BTN_GrpAddrWriteRequest
            // 
            this.BTN_GrpAddrWriteRequest.Location = new System.Drawing.Point(581, 6);
            this.BTN_GrpAddrWriteRequest.Name = "BTN_GrpAddrWriteRequest";
            this.BTN_GrpAddrWriteRequest.Size = new System.Drawing.Size(70, 29);
            this.BTN_GrpAddrWriteRequest.TabIndex = 10;
            this.BTN_GrpAddrWriteRequest.Text = "Send";
            this.BTN_GrpAddrWriteRequest.UseVisualStyleBackColor = true;
            this.BTN_GrpAddrWriteRequest.Click += new System.EventHandler(this.BTN_GrpAddrWriteRequest_Click);
            // 
            // TBX_GrpAddrWR
            // 
            this.TBX_GrpAddrWR.Location = new System.Drawing.Point(226, 11);
            this.TBX_GrpAddrWR.Name = "TBX_GrpAddrWR";
            this.TBX_GrpAddrWR.Size = new System.Drawing.Size(35, 20);
            this.TBX_GrpAddrWR.TabIndex = 9;
            this.TBX_GrpAddrWR.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            // 
            // LBL_GrpAddrWR
            // 
            this.LBL_GrpAddrWR.AutoSize = true;
            this.LBL_GrpAddrWR.Location = new System.Drawing.Point(172, 14);
            this.LBL_GrpAddrWR.Name = "LBL_GrpAddrWR";
            this.LBL_GrpAddrWR.Size = new System.Drawing.Size(49, 13);
            this.LBL_GrpAddrWR.TabIndex = 8;
            this.LBL_GrpAddrWR.Text = "GrpAddr:";
            // 
            // LBL_GrpAddrWriteRequest
            // 
            this.LBL_GrpAddrWriteRequest.AutoSize = true;
            this.LBL_GrpAddrWriteRequest.Location = new System.Drawing.Point(5, 13);
            this.LBL_GrpAddrWriteRequest.Name = "LBL_GrpAddrWriteRequest";
            this.LBL_GrpAddrWriteRequest.Size = new System.Drawing.Size(112, 13);
            this.LBL_GrpAddrWriteRequest.TabIndex = 5;
            this.LBL_GrpAddrWriteRequest.Text = "GrpAddr write request:";
            // 
            // LBL_TelCount
            // 
            this.LBL_TelCount.AutoSize = true;
            this.LBL_TelCount.Location = new System.Drawing.Point(89, 546);
            this.LBL_TelCount.Name = "LBL_TelCount";
            this.LBL_TelCount.Size = new System.Drawing.Size(84, 13);
            this.LBL_TelCount.TabIndex = 5;
            this.LBL_TelCount.Text = "Telegram count:";
            // 
            // BTN_ClearLSBData
            // 
            this.BTN_ClearLSBData.Location = new System.Drawing.Point(13, 546);
            this.BTN_ClearLSBData.Name = "BTN_ClearLSBData";
            this.BTN_ClearLSBData.Size = new System.Drawing.Size(70, 21);
            this.BTN_ClearLSBData.TabIndex = 1;
            this.BTN_ClearLSBData.Text = "Clear";
            this.BTN_ClearLSBData.UseVisualStyleBackColor = true;
            this.BTN_ClearLSBData.Click += new System.EventHandler(this.BTN_ClearLSBData_Click);
            // 
            // LSB_Data
            // 
            this.LSB_Data.FormattingEnabled = true;
            this.LSB_Data.Location = new System.Drawing.Point(13, 273);
            this.LSB_Data.Name = "LSB_Data";
            this.LSB_Data.Size = new System.Drawing.Size(664, 264);
            this.LSB_Data.TabIndex = 0;
            // 
            // BTN_Connect
            // 
            this.BTN_Connect.Location = new System.Drawing.Point(149, 16);
            this.BTN_Connect.Name = "BTN_Connect";
            this.BTN_Connect.Size = new System.Drawing.Size(78, 33);
            this.BTN_Connect.TabIndex = 1;
            this.BTN_Connect.Text = "Connect";
            this.BTN_Connect.UseVisualStyleBackColor = true;
            this.BTN_Connect.Click += new System.EventHandler(this.BTN_Connect_Click);
            // 
            // CBX_SerialPort
            // 
            this.CBX_SerialPort.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.CBX_SerialPort.Items.AddRange(new object[] {
            "0",
            "1",
            "2",
            "3",
            "4",
            "5",
            "6",
            "7",
            "8"});
            this.CBX_SerialPort.Location = new System.Drawing.Point(107, 23);
            this.CBX_SerialPort.Name = "CBX_SerialPort";
            this.CBX_SerialPort.Size = new System.Drawing.Size(36, 21);
            this.CBX_SerialPort.TabIndex = 2;
            // 
            // LBL_SerialPort
            // 
            this.LBL_SerialPort.AutoSize = true;
            this.LBL_SerialPort.Location = new System.Drawing.Point(6, 26);
            this.LBL_SerialPort.Name = "LBL_SerialPort";
            this.LBL_SerialPort.Size = new System.Drawing.Size(95, 13);
            this.LBL_SerialPort.TabIndex = 3;
            this.LBL_SerialPort.Text = "Serial port number:";
            // 
            // GRB_System
            // 
            this.GRB_System.Controls.Add(this.RBTN_Linux);
            this.GRB_System.Controls.Add(this.RBTN_Windows);
            this.GRB_System.Location = new System.Drawing.Point(233, 12);
            this.GRB_System.Name = "GRB_System";
            this.GRB_System.Size = new System.Drawing.Size(173, 37);
            this.GRB_System.TabIndex = 4;
            this.GRB_System.TabStop = false;
            this.GRB_System.Text = "System";
            // 
            // RBTN_Linux
            // 
            this.RBTN_Linux.AutoSize = true;
            this.RBTN_Linux.Location = new System.Drawing.Point(81, 17);
            this.RBTN_Linux.Name = "RBTN_Linux";
            this.RBTN_Linux.Size = new System.Drawing.Size(86, 17);
            this.RBTN_Linux.TabIndex = 1;
            this.RBTN_Linux.Text = "Linux (Mono)";
            this.RBTN_Linux.UseVisualStyleBackColor = true;
            // 
            // RBTN_Windows
            // 
            this.RBTN_Windows.AutoSize = true;
            this.RBTN_Windows.Checked = true;
            this.RBTN_Windows.Location = new System.Drawing.Point(6, 17);
            this.RBTN_Windows.Name = "RBTN_Windows";
            this.RBTN_Windows.Size = new System.Drawing.Size(69, 17);
            this.RBTN_Windows.TabIndex = 0;
            this.RBTN_Windows.TabStop = true;
            this.RBTN_Windows.Text = "Windows";
            this.RBTN_Windows.UseVisualStyleBackColor = true;
            // 
            // BIM_M_13x_SerialCom_Form
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(689, 575);
            this.Controls.Add(this.GRB_System);
            this.Controls.Add(this.LBL_SerialPort);
            this.Controls.Add(this.CBX_SerialPort);
            this.Controls.Add(this.BTN_Connect);
            this.Controls.Add(this.tbc_SerialCom);
            this.Controls.Add(this.LSB_Data);
            this.Controls.Add(this.BTN_ClearLSBData);
            this.Controls.Add(this.LBL_TelCount);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.MaximizeBox = false;
            this.Name = "BIM_M_13x_SerialCom_Form";
            this.Text = "BIM M 13x SerialCom";
            this.Load += new System.EventHandler(this.BIM_M_13x_SerialCom_Form_Load);
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.BIM_M_13x_SerialCom_Form_FormClosing);
            this.tbc_SerialCom.ResumeLayout(false);
            this.tbp_ComObj.ResumeLayout(false);
            this.tbp_ComObj.PerformLayout();
            this.tbp_GrpAddr.ResumeLayout(false);
            this.tbp_GrpAddr.PerformLayout();
            this.GRB_System.ResumeLayout(false);
            this.GRB_System.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.TabControl tbc_SerialCom;
        private System.Windows.Forms.TabPage tbp_ComObj;
        private System.Windows.Forms.TabPage tbp_GrpAddr;
        private System.Windows.Forms.Button BTN_Connect;
        private System.Windows.Forms.ComboBox CBX_SerialPort;
        private System.Windows.Forms.Label LBL_SerialPort;
        private System.Windows.Forms.Button BTN_ClearLSBData;
        private System.Windows.Forms.ListBox LSB_Data;
        private System.Windows.Forms.TextBox TBX_SendData;
        private System.Windows.Forms.Button BTN_ComObjWriteRequest;
        private System.Windows.Forms.Label LBL_ComObjWriteRequest;
        private System.Windows.Forms.Label LBL_TelCount;
        private System.Windows.Forms.GroupBox GRB_System;
        private System.Windows.Forms.RadioButton RBTN_Linux;
        private System.Windows.Forms.RadioButton RBTN_Windows;
        private System.Windows.Forms.Label LBL_DataWR;
        private System.Windows.Forms.TextBox TBX_ObjNumWR;
        private System.Windows.Forms.Label LBL_ObjNumWR;
        private System.Windows.Forms.TextBox TBX_ObjNumRR;
        private System.Windows.Forms.Label LBL_ObjNumRR;
        private System.Windows.Forms.Label LBL_ComObjReadRequest;
        private System.Windows.Forms.Button BTN_ComObjReadRequest;
        private System.Windows.Forms.Button BTN_ComObjValueReadRequest;
        private System.Windows.Forms.TextBox TBX_ObjNumVRR;
        private System.Windows.Forms.Label LBL_ObjNumVRR;
        private System.Windows.Forms.Label LBL_ComObjValueReadRequest;
        private System.Windows.Forms.Button BTN_ComObjSetRamFlags;
        private System.Windows.Forms.TextBox TBX_ObjNumSRF;
        private System.Windows.Forms.Label LBL_ObjNumSRF;
        private System.Windows.Forms.Label LBL_ComObjSetRamFlags;
        private System.Windows.Forms.TextBox TBX_FlagsByte;
        private System.Windows.Forms.Label LBL_DataSRF;
        private System.Windows.Forms.Button BTN_ComObjGetType;
        private System.Windows.Forms.TextBox TBX_ObjNumGT;
        private System.Windows.Forms.Label LBL_ObjNumGT;
        private System.Windows.Forms.Label LBL_ComObjGetType;
        private System.Windows.Forms.TextBox TBX_GrpAddrWR;
        private System.Windows.Forms.Label LBL_GrpAddrWR;
        private System.Windows.Forms.Label LBL_GrpAddrWriteRequest;
        private System.Windows.Forms.Button BTN_GrpAddrWriteRequest;
        private System.Windows.Forms.Button BTN_GrpAddrReadRequest;
        private System.Windows.Forms.TextBox TBX_GrpAddrRR;
        private System.Windows.Forms.Label LBL_GrpAddrRR;
        private System.Windows.Forms.Label LBL_GrpAddrReadRequest;
        private System.Windows.Forms.Button BTN_GrpAddrResponseRequest;
        private System.Windows.Forms.TextBox TBX_GrpAddrReR;
        private System.Windows.Forms.Label LBL_GrpAddrReR;
        private System.Windows.Forms.Label LBL_GrpAddrResponseRequest;
        private System.Windows.Forms.CheckBox CBX_Less7Bit_WR;
        private System.Windows.Forms.Label LBL_GrpAddrDataWR;
        private System.Windows.Forms.TextBox TBX_GrpAddrSendData;
        private System.Windows.Forms.CheckBox CBX_Less7Bit_ReR;
        private System.Windows.Forms.Label LBL_GrpAddrDataReR;
        private System.Windows.Forms.TextBox TBX_GrpAddrSendDataReR;
    }
}
