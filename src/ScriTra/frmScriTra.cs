/*
 * Runs a two-pane script translation editor. A source file goes into one line-numbered box and a
 * working copy of it into the other; the user edits the copy and saves it under a chosen path in a
 * chosen output encoding. GBLoad and GBSave handle every box load and save, turning CRLF on disk
 * into LF in the boxes and back. ApplyFilter writes line-filtered copies and records in
 * FilterMapping where each kept line's text starts, and SaveTmpTraFile uses that map to merge
 * edits made in the filtered view back into the full copy. Two WordExtracter instances, built by
 * ResetExtractors, step through the source and translation together, driven by menus, buttons and
 * hotkeys.
 */
using System;
using System.IO;
using System.Text;
using System.Drawing;
using System.Windows.Forms;
using System.Runtime.InteropServices;  



namespace ScriTra
{
	public partial class frmScriTra : Form
	{
		private string PresentFilter = "";	//应用行筛选器参照
		private string PresentComment = "";	//应用忽略行参照
		private string PresentSrcFile = "";	//源文件路径
		/// <summary>
		/// Path of the line-filtered copy of the source; "" until ApplyFilter first writes one, and
		/// deleted when the form closes.
		/// </summary>
		private string PresentFilterFile = ""; 	
		/// <summary>
		/// Full working copy of the translation that saves are built in before being copied to the
		/// user's path; deleted when the form closes.
		/// </summary>
		private string PresentTraFile = "";
		private string PresentFilterTraFile = "";	//经源文件修改的译文文件
		private string PresentSaveFile = "";	//输出路径

		/// <summary>
		/// Slot 0 is a flag: -1 means the map is stale and the next ApplyFilter rebuilds it, 1
		/// means it is current. Slot n (source line n, counting from 1) is -1 for a line left out
		/// of the filtered view, or the character offset where that line's kept text starts.
		/// </summary>
		private int[] FilterMapping = new int[500];		//行筛选映射表

		/// <summary>
		/// Src reads the source box into txtSrcText and Des reads the translation box into
		/// txtTraText; both stay null until ResetExtractors runs, which is why most handlers test
		/// them first.
		/// </summary>
		private WordExtracter Src;
		private WordExtracter Des;
		/// <summary>
		/// Created on first use and reused for every later opening.
		/// </summary>
		private frmFilterSetup frmChild;
		/// <summary>
		/// The box the right-click menu was shown over; Mono's ContextMenuStrip.Show leaves
		/// SourceControl empty.
		/// </summary>
		private RichTextBox PopupSource;
		
		#region //字符编码
		/// <summary>
		/// encIn reads the source and its filtered copy; encOut reads and writes the translation
		/// and its filtered copy.
		/// </summary>
		private System.Text.Encoding encIn = System.Text.Encoding.GetEncoding("gb2312");
		private System.Text.Encoding encOut = System.Text.Encoding.GetEncoding("gb2312");
		#endregion
		#region //热键定义
		/// <summary>
		/// Win32 hotkey calls; RegHotKeys and UnregHotKeys pair them by id against this form's
		/// handle.
		/// </summary>
		private class HotKeys
		{
		    //如果函数执行成功，返回值不为0。
		    //如果函数执行失败，返回值为0。要得到扩展错误信息，调用GetLastError。
			[DllImport("user32", SetLastError = true)]
		    public static extern bool RegisterHotKey(
		        IntPtr hWnd,                //要定义热键的窗口的句柄
		        int id,                     //定义热键ID（不能与其它ID重复）
		        KeyModifiers fsModifies,    //标识热键是否在按ALT、CTRL、SHIFT、WIN 键时才会生效
		        Keys vk                     //定义热键的内容
		        );
		    [DllImport("user32", SetLastError = true)]
		    public static extern bool UnregisterHotKey(
		        IntPtr hWnd,                //要取消热键的窗口的句柄
		        int id                      //要取消热键的ID
		        );
		    //辅助键项
		    [FlagsAttribute]
		    public enum KeyModifiers
		    {
		        /// <summary>
		        /// Flag values can be combined, for example Ctrl | Shift gives 6.
		        /// </summary>
		        None = 0,
		        Alt = 1,
		        Ctrl = 2,
		        Shift = 4,
		        WindowsKey = 8
		    }
		}
		#endregion
		#region //自定义开关
		/// <summary>
		/// True while the source box shows the filtered copy instead of the full source.
		/// </summary>
		private bool srcHide = false;	//源文件显示与否
		/// <summary>
		/// True while the translation box shows only the filtered lines; edits must then be merged
		/// back through SaveTmpTraFile before the full text is valid.
		/// </summary>
		private bool desHide = false;	//译文文件显示与否

		private enum enmFilterType{
			FixedKeyWords,
			BeginWith,
			Between,
			Rules
		}
		private enum EditMode{
			DirectEdit,
			ExtractWord,
			ExtractLine
		}
		/// <summary>
		/// Starts as ExtractWord to match the mode item the designer marks as checked.
		/// </summary>
		private EditMode editMode = EditMode.ExtractWord;	//设置编辑状态
		#endregion

		public frmScriTra()
		{
			InitializeComponent();
		}

		#region //在splitfile区域加载原文/译文
		/// <summary>
		/// Reads the whole file in the given encoding and turns every CRLF into LF, so "a\r\nb" is
		/// shown as "a\nb". GBSave reverses this. On a read error it shows a message and rethrows,
		/// so the caller's own catch block runs as well.
		/// </summary>
		private void GBLoad(RichTextBox RTB, string FileName, System.Text.Encoding codepage)
		{
			try{
				//将文件读取进RichTextBox中
				System.IO.StreamReader reader = new StreamReader(FileName, codepage);
				RTB.Text = reader.ReadToEnd().Replace("\r\n", "\n");
				reader.Close();
			}
			catch{
				MessageBox.Show("读取出错");
				throw;
			}
		}
		#endregion
		#region //保存文本
		/// <summary>
		/// FileMode.Create empties an existing file before writing. Each LF in the text becomes
		/// CRLF, so text loaded by GBLoad comes back with its original line ends.
		/// </summary>
		private void GBSave(string srcString, string FileName, System.Text.Encoding codepage)
		{
			try{
				System.IO.FileStream fsTra = new FileStream(FileName, FileMode.Create);
				System.IO.StreamWriter swTra = new StreamWriter(fsTra, codepage);
				//读取文本框信息，写入文件
				swTra.Write(srcString.Replace("\n","\r\n"));
				swTra.Close();fsTra.Close();
			}
			catch{
				MessageBox.Show("保存出错！");
				throw;
			}
		}
		#endregion
		#region //加载一份新文件
		/// <summary>
		/// Opens a new source. The order matters: the source is loaded first, then the working copy
		/// is filled either from a default "&lt;name&gt;_tra.txt" next to the source (if the user
		/// accepts it) or from the source itself, and only then is the working copy loaded into the
		/// translation box. For "script.txt" the default looked for is "script_tra.txt".
		/// </summary>
		private void LoadFiles(string FileName)
		{
			try{
				PresentSrcFile = FileName;
				GBLoad(this.rtbSrcFile.TextAera, PresentSrcFile, encIn);
				if (PresentTraFile == "")
				{
					// GetRandomFileName gives a bare name, so the working copy sits in the
					// process's current directory and is reused for every later file opened in the
					// session.
					PresentTraFile = System.IO.Path.GetRandomFileName();
				}
				this.txtDesFile.Text = "";
				PresentSaveFile = "";
				// A new copy is made from the source bytes, so it must be read with encIn; a
				// default translation was written earlier with encOut and is read with that.
				System.Text.Encoding encTra = encIn;	//副本由原文拷贝而来
				//尝试加载默认翻译文件
				string defTraFile = System.IO.Path.ChangeExtension(PresentSrcFile, null) + "_tra.txt";
				if (System.IO.File.Exists(defTraFile))
				{
					// Accepting the default file makes it the save target and enables the save and
					// auto-save controls right away.
					if(MessageBox.Show("发现默认的翻译文件，要加载咩？","ScriTra",MessageBoxButtons.YesNo,MessageBoxIcon.Question)
				       == DialogResult.Yes)	//打开译文
					{
						System.IO.File.Copy(defTraFile, PresentTraFile, true);
						encTra = encOut;	//译文以输出编码保存
						this.txtDesFile.Text = defTraFile;
						PresentSaveFile = defTraFile;
						btnDesSave.Enabled = true;
						chkAutoSave.Enabled = true;
						this.numInterval.Enabled = true;
					}
					else{	//新建译文
						System.IO.File.Copy(PresentSrcFile, PresentTraFile, true);
					}
				}
				else{	//新建译文
					System.IO.File.Copy(PresentSrcFile, PresentTraFile, true);
				}
				
				GBLoad(this.rtbDesFile.TextAera, PresentTraFile, encTra);
				
			}
			catch{
				// Errors go up to the caller; the two Enabled lines after the try run only when
				// loading succeeded.
				throw;
			}
			
			this.btnDesLoad.Enabled = true;
			this.menuLoad.Enabled = true;
		}
		#endregion
		#region //询问并加载一份新文件
		/// <summary>
		/// Returns true only when the user confirms and LoadFiles succeeds. A Cancel on the
		/// unsaved-changes prompt, a failed save or a load error each return false and leave the
		/// current files open.
		/// </summary>
		private bool QueryLoadFiles(string FileName)
		{
			if (MessageBox.Show("重新打开一个新文件？","ScriTra",MessageBoxButtons.YesNo,MessageBoxIcon.Question)
			    == DialogResult.Yes )	//是
			{
				// An enabled save button is the form's sign of unsaved translation edits.
				if (this.btnDesSave.Enabled)	//译文有改动
				{
					
					DialogResult sv = MessageBox.Show("译文未保存，保存码？","警告",MessageBoxButtons.YesNoCancel, MessageBoxIcon.Warning);
					if (sv == DialogResult.Cancel )
					{
						return false;
					}
					if (sv == DialogResult.Yes)
					{
						// With no save path yet, SaveTraFile opens the save dialog itself.
						if (!SaveTraFile(PresentSaveFile))
						{
							MessageBox.Show("保存失败，操作中止！");
							return false;
						}
					}
				}
				try{
					LoadFiles(FileName);
				}
				catch{
					// GBLoad has already shown its own message for a read error.
					return false;
				}
				return true;
			}
			else{
				return false;
			}
		}
		#endregion
		#region //将译文保存到临时文件中(利用行过滤体现改动)
		/// <summary>
		/// Chooses a target path (asking with a dialog when none is given), writes the box text
		/// into the working copy (merging through the filtered file when only filtered lines are
		/// shown), then copies the working copy to the target. Returns false on cancel, refused
		/// overwrite, failed merge or any exception, and true after the copy.
		/// </summary>
		private bool SaveTraFile(string FileName)
		{
			try{
				string tmpFileName = FileName;
				if(tmpFileName == "")	//若无预设路径，则指定文件名
				{
					// Suggested name follows the same "<source>_tra.txt" pattern that LoadFiles
					// looks for.
					this.dlgFileSave.FileName = System.IO.Path.ChangeExtension(this.PresentSrcFile, null) + "_tra.txt";
					if (this.dlgFileSave.ShowDialog() == DialogResult.OK && this.dlgFileSave.FileName != "")
					{
						tmpFileName = this.dlgFileSave.FileName;
					}
					else{
						return false;
					}
				}
				if (tmpFileName != ""){
					// The overwrite prompt is skipped when the target is already the current save
					// path, so repeated saves and auto-save do not ask again.
					if (tmpFileName != PresentSaveFile && System.IO.File.Exists(tmpFileName))
					{
						if (MessageBox.Show("文件已存在！为了世界和平，不要覆盖比较好哦！出了啥事我不负责。真的要覆盖吗？","警告",MessageBoxButtons.YesNo,MessageBoxIcon.Warning)
						    == DialogResult.No )	
						{
							return false;
						}
					}
				
					
					//保存译文
					if (!desHide)
					{
						//保存至临时文件
						GBSave(this.rtbDesFile.TextAera.Text, PresentTraFile, encOut);
					}
					else{
						// The box holds only filtered lines here, so they are written to the
						// filtered file first and then merged with the source into the full
						// working copy.
						GBSave(this.rtbDesFile.TextAera.Text, PresentFilterTraFile, encOut);
						if (!SaveTmpTraFile(this.PresentSrcFile, this.FilterMapping, this.PresentFilterTraFile, this.PresentTraFile))
						{
							return false;
						}
					}
					
					//拷贝临时文件到指定位置
					System.IO.File.Copy(PresentTraFile, tmpFileName, true);
					// Marks the translation as saved; rtbDesFile_TextChanged enables the button
					// again on the next edit.
					btnDesSave.Enabled = false;
					this.menuSave.Enabled = false;
					this.PresentSaveFile = tmpFileName;
					
					return true;
				}
				return false;
			}
			catch{
				return false;
			}
		}
		#endregion
		#region //将行过滤后的译文按映射表写回全文临时文件
		/// <summary>
		/// Rebuilds the full translation from the filtered view. Unmapped lines are copied from the
		/// source as they are. A mapped line becomes the source text up to its offset plus its own
		/// filtered line. Example: source `msg "你好"` with offset 5 and filtered line
		/// `Hello"` gives `msg "Hello"`.
		/// </summary>
		private bool SaveTmpTraFile(string srcFile, int[] FilterMap, string FilteredFile, string DesFile)
		{
			// Walks source lines and the map together, reading a filtered line only for mapped
			// lines.
			try{
				// The streams are closed even when the merge fails, so the files stay free for the
				// next save or merge.
				using (System.IO.FileStream fsSrc = new FileStream(srcFile, FileMode.Open))
				using (System.IO.FileStream fsFiltered = new FileStream(FilteredFile, FileMode.Open))
				using (System.IO.FileStream fsDes = new FileStream(DesFile, FileMode.Create))
				{
					System.IO.StreamReader readerSrc = new StreamReader(fsSrc, encIn);
					System.IO.StreamReader readerFiltered = new StreamReader(fsFiltered, encOut);
					System.IO.StreamWriter writerDes = new StreamWriter(fsDes, encOut);
					writerDes.NewLine = "\r\n";	//与GBSave相同，每行以CRLF结束（Mono默认为LF）
					int lineNum = 0;
					bool groupBefore = false;	//之前已有映射行
					while(!readerSrc.EndOfStream && !readerFiltered.EndOfStream && lineNum < FilterMap.Length)
					{
						lineNum++;
						string srcLine = readerSrc.ReadLine().Replace("\n","\r\n");
						if (FilterMap[lineNum] == -1)
						{	//未纳入映射表的行原样写回
							writerDes.WriteLine(srcLine);
						}
						else{
							//保留行首脚本部分，拼接译文
							string traLine;
							// The prefix always comes from the source, so script text before the
							// offset is restored even if the filtered line was edited.
							string headText = srcLine.Substring(0, FilterMap[lineNum]);
							// Each group of mapped lines after the first follows one empty separator
							// line, which is skipped. Any other empty line is a mapped line emptied in
							// the filtered view and stays empty.
							if (FilterMap[lineNum - 1] == -1 && groupBefore)
							{
								readerFiltered.ReadLine();
							}
							traLine = readerFiltered.ReadLine().Replace("\n","\r\n");
							// From here on a new group after unmapped lines starts with a
							// separator line that must be skipped.
							groupBefore = true;
							writerDes.WriteLine(headText + traLine);
						}
					}
					readerSrc.Close();
					readerFiltered.Close();
					writerDes.Close();
					fsSrc.Close();
					fsFiltered.Close();
					fsDes.Close();
				}
			}
			catch{
				MessageBox.Show("保存临时文件出错！");
				return false;
			}
			return true;
		}
		#endregion
		#region //加载原文文件并提取文本文件
		/// <summary>
		/// Open controls are disabled while this runs and turned back on in finally, also after the
		/// early returns. On the first open, the path in the text field is used (or a dialog when
		/// it is empty) with no question asked. Later opens go through QueryLoadFiles, which
		/// confirms the switch and deals with unsaved edits.
		/// </summary>
		private void btnSrcOpen_Click(object sender, EventArgs e)
		{
			//打开源文件，并生成翻译文件
			btnSrcOpen.Enabled = false;
			this.menuOpen.Enabled = false;
			try{
				if(PresentSrcFile == "")
				{
					if (this.txtSrcFileName.Text == "")
					{
						this.dlgFileOpen.FileName = "";
						if (this.dlgFileOpen.ShowDialog() == DialogResult.OK && dlgFileOpen.FileName != "")
						{
							txtSrcFileName.Text = dlgFileOpen.FileName;
						}
						else{
							return;
						}
					}
					// A failure here lands in the catch below, which shows a general error.
					LoadFiles(txtSrcFileName.Text);
					this.ResetExtractors();
					
				}
				else{	
					//全局参数需要重新设置
					string tmpFile = "";
					// An empty field or the path already open means a different file is wanted, so
					// the dialog is shown.
					if (this.txtSrcFileName.Text == "" || this.txtSrcFileName.Text == this.PresentSrcFile)
					{
						this.dlgFileOpen.FileName = "";
						if (this.dlgFileOpen.ShowDialog() == DialogResult.OK && dlgFileOpen.FileName != "")
						{
							tmpFile = this.dlgFileOpen.FileName;
						}
						else{
							return;
						}
					}
					else{
						tmpFile = this.txtSrcFileName.Text;
					}
					if( this.QueryLoadFiles(tmpFile) )
					{
						this.txtSrcFileName.Text = tmpFile;
						//重置隐藏按钮关系
						this.btnSrcHide.Text = "隐藏脚本";
						srcHide = false;
						this.btnDesHide.Text = "消去脚本";
						desHide = false;
						this.ResetExtractors();
					}
				}
			}
			catch{
				MessageBox.Show("打开文件过程中出现未知错误！");
				return;
			}
			finally{
				btnSrcOpen.Enabled = true;
				this.menuOpen.Enabled = true;
			}
		}
		#endregion
		#region //隐藏或显示原文信息
		/// <summary>
		/// Switches the source box between the full source and its filtered copy. If the extractor
		/// has history, the user must agree to clear it first, because the box text is replaced
		/// underneath it.
		/// </summary>
		private void btnSrcHide_Click(object sender, EventArgs e)
		{
			try{
				if (this.Src != null && this.Src.ExistBacklog)
				{
					if (MessageBox.Show("由于太麻烦，所以改变脚本显示会导致历史记录请空，你将需要重新提取起始点。继续吗？","警告",MessageBoxButtons.OKCancel,MessageBoxIcon.Warning)== DialogResult.Cancel)
					{
						return;
					}
					this.ClearHis();
				}
				//隐藏源文件
				if(!srcHide)
				{
					
					//是否需要生成行过滤后的文件？发现任何变动行筛选规则都会重建FilterMapping
					if(this.FilterMapping[0] == -1 )
					{
						//再添加一个提示和转换以供安全起见
						if(desHide)
						{
							MessageBox.Show("你在干一件危险的事！输出为消去脚本状态时重建行过滤表将会导致输出错误！为了世界和平，本程序将会先行取消输出窗口的消去脚本状态，再执行你的指令。");
							this.btnDesHide_Click(null,null);
						}
						// With no line or comment filter set, ApplyFilter returns the old path
						// unchanged, which is "" if no filtered file was ever made.
						this.PresentFilterFile = ApplyFilter(this.PresentSrcFile, this.encIn, this.PresentFilterFile, this.encIn);
					}
					if(this.PresentFilterFile == "")	//生成失败或者文件丢失
					{
						return;
					}
					//将显示更改为消去脚本后文本
					this.GBLoad(this.rtbSrcFile.TextAera, this.PresentFilterFile, encIn);

					btnSrcHide.Text = "显示脚本";
					srcHide = true;
					if (this.Src != null)
					{
						// The shown text already holds only the kept lines, so the extractor's own
						// line filter is switched off.
						this.Src.EnableLineFilter = false;
					}
				}
				
				else{
					//将显示更改为源文本
					GBLoad(this.rtbSrcFile.TextAera, this.PresentSrcFile, this.encIn);

					btnSrcHide.Text = "隐藏脚本";
					srcHide = false;
					// Back on full text, line filtering again follows the menu setting.
					if (this.Src != null) {this.Src.EnableLineFilter = this.menuLineFilter.Checked;}
				}
				btnDesHide.Enabled = true;
			}
			catch{
				MessageBox.Show("未知错误！");
			}
		}
		#endregion
		#region //保存文件
		/// <summary>
		/// Saves to the path in the text field, or asks for one when the field is empty. Auto-save
		/// can be enabled only after a successful save, and the field then shows the path used
		/// (unchanged after a failure).
		/// </summary>
		void btnDes_Click(object sender, EventArgs e)
		{
			this.chkAutoSave.Enabled = SaveTraFile(this.txtDesFile.Text);
			this.txtDesFile.Text = this.PresentSaveFile;
		}
		#endregion
		#region //隐藏或显示译文信息
		/// <summary>
		/// Switches the translation box between the full working copy and its filtered copy. The
		/// filtered translation is made by replaying the source's map, so a stale map is rebuilt
		/// from the source before the translation is filtered.
		/// </summary>
		private void btnDesHide_Click(object sender, EventArgs e)
		{
			try{
				if (this.Des != null && this.Des.ExistBacklog)
				{
					if (MessageBox.Show("由于太麻烦，所以改变脚本显示会导致历史记录请空，你将需要重新提取起始点。继续吗？","警告",MessageBoxButtons.OKCancel,MessageBoxIcon.Warning)== DialogResult.Cancel)
					{
						return;
					}
					this.ClearHis();
				}
				//隐藏译文中的脚本
				if(!desHide)
				{
					if (this.FilterMapping[0] == -1)
					{
						this.PresentFilterFile = ApplyFilter(this.PresentSrcFile,this.encIn,this.PresentFilterFile,this.encIn);
						if (this.PresentFilterFile == "")	//行筛选文件生成失败或者丢失
						{
							return;
						}
					}
					// The filtered translation is regenerated from the full text each time, as
					// that text may have been edited and saved since the last filtered copy. The
					// full text is saved to the working copy first because ApplyFilter reads from
					// disk.
					this.GBSave(this.rtbDesFile.TextAera.Text, PresentTraFile, this.encOut);
					// Both sides use encOut, since the working copy was just written with it.
					this.PresentFilterTraFile = ApplyFilter(this.PresentTraFile,this.encOut,this.PresentFilterTraFile,this.encOut);
					if (this.PresentFilterTraFile == "")	//行筛选文件生成失败或者丢失
					{
						return;
					}
					this.GBLoad(this.rtbDesFile.TextAera, this.PresentFilterTraFile, this.encOut);
					btnDesHide.Text = "插入脚本";
					desHide = true;
					if (this.Des != null) {this.Des.EnableLineFilter = false;}
				}
				
				else{
					//显示译文
					if(this.btnDesSave.Enabled)		//有改动
					{
						this.GBSave(this.rtbDesFile.TextAera.Text,this.PresentFilterTraFile, this.encOut);
						if(!SaveTmpTraFile(this.PresentSrcFile, this.FilterMapping, this.PresentFilterTraFile, this.PresentTraFile))
						{
							return;
						}
					}
					this.GBLoad(this.rtbDesFile.TextAera, this.PresentTraFile, this.encOut);
					btnDesHide.Text = "消去脚本";
					desHide = false;
					if (this.Des != null) {this.Des.EnableLineFilter = this.menuLineFilter.Checked;}
				}
			}
			catch{
				MessageBox.Show("未知错误！");
			}
		}
		#endregion
		//加载译文
		private void btnDesLoad_Click(object sender, EventArgs e)
		{
			this.btnDesLoad.Enabled = false;
			this.menuLoad.Enabled = false;
			try{
				//指定加载文件
				string tmpFile = this.txtDesFile.Text;
				if (tmpFile=="" || tmpFile == PresentSaveFile)
				{
					this.dlgFileOpen.FileName = "";
					if (this.dlgFileOpen.ShowDialog() == DialogResult.OK && dlgFileOpen.FileName != "")
					{
						tmpFile = dlgFileOpen.FileName;
					}
					else{
						return;
					}
				}

				//加载译文
				if(MessageBox.Show("要关闭现有文件并重新加载一个新文件吗？" + Environment.NewLine 
				                   + "注意！若加载新文件，你将会丢失单句历史记录！","ScriTra",MessageBoxButtons.YesNo,MessageBoxIcon.Question)
				   == DialogResult.Yes)	
				{
					if (this.btnDesSave.Enabled)	//译文有改动
					{
						DialogResult sv = MessageBox.Show("文件未保存，要保存码？","警告",MessageBoxButtons.YesNoCancel, MessageBoxIcon.Warning);
						if (sv == DialogResult.Cancel )
						{
							return;
						}
						if (sv == DialogResult.Yes)
						{
							if (!SaveTraFile(PresentSaveFile))
							{
								MessageBox.Show("文件保存失败，中止操作");
								return;
							}
						}
					}
					//直接加载译文
					GBLoad(this.rtbDesFile.TextAera, tmpFile, this.encOut);
					this.PresentSaveFile = tmpFile;
					this.txtDesFile.Text = this.PresentSaveFile;
					
					//切换至全文显示
					this.btnDesHide.Text = "消去脚本";
					// The file was loaded as full text, so the view state is reset to match.
					this.desHide = false;
					
					//开启提取器的工作
					this.ResetExtractors();
				}
			}
			catch{
				MessageBox.Show("加载翻译文件时出错");
			}
			finally{
				this.btnDesLoad.Enabled = true;
				this.menuLoad.Enabled = true;
			}
		}
		#region //发送译文
		/// <summary>
		/// Hands the typed text to Des.Replace, then advances both extractors exactly as the Next
		/// command does.
		/// </summary>
		private void btnInputSend_Click(object sender, EventArgs e)
		{
			this.Des.Replace(this.txtTraText.Text);
			this.menuNext_Click(null, null);
		}
		#endregion

		/// <summary>
		/// Word wrap starts off to match the unchecked wrap boxes, and the filter labels and boxes
		/// are set from the designer's checked menu items.
		/// </summary>
		private void frmTraEdit_Load(object sender, EventArgs e)
		{
			rtbSrcFile.TextAera.WordWrap = false;
			rtbDesFile.TextAera.WordWrap = false;
			this.txtTraText.Text = "";
			this.SetLabelColor();
		}
		#region //原文换行显示设置
		/// <summary>
		/// Changing WordWrap reflows the box, so this keeps the same text at the top and the caret
		/// where it was. Linked scrolling is turned off first so the other box is not moved as
		/// well.
		/// </summary>
		void chkSrcWrap_CheckedChanged(object sender, EventArgs e)
		{
			if (chkLink.Checked){chkLink.Checked = false;}	
			
			int posC = rtbSrcFile.TextAera.GetCharIndexFromPosition(new Point(0,0));	//记录当前视口第一字符
			int selS = rtbSrcFile.TextAera.SelectionStart;	//记录source文件当前光标位置
			rtbSrcFile.TextAera.WordWrap = chkSrcWrap.Checked;
			rtbSrcFile.TextAera.BackColor = Color.White;
			// Putting the caret on the character that was at the top and scrolling to it brings
			// that text back into view; the caret is then put back.
			rtbSrcFile.TextAera.SelectionStart = posC;	//将视图移动到当前视口第一字符
			rtbSrcFile.TextAera.ScrollToCaret();		//视口不变(ScrollBar)
			rtbSrcFile.TextAera.SelectionStart = selS;    //光标回到原来的位置
		}
		#endregion
		#region //译文换行显示设置
		void chkDesWrap_CheckedChanged(object sender, EventArgs e)
		{
			if (chkLink.Checked){chkLink.Checked = false;}		
			// Samples a point 10 pixels in from the top-left corner of the text area to find the
			// first visible character.
			int posC = rtbDesFile.TextAera.GetCharIndexFromPosition(new Point(rtbDesFile.TextAera.ClientRectangle.Left + 10,rtbDesFile.TextAera.ClientRectangle.Top + 10));	//记录当前视口第一字符
			int selS = rtbDesFile.TextAera.SelectionStart;	//记录译文文件当前光标位置
			rtbDesFile.TextAera.WordWrap = chkDesWrap.Checked;
			rtbDesFile.TextAera.BackColor = Color.White;
			rtbDesFile.TextAera.SelectionStart = posC;	//将视图移动到当前视口第一字符
			rtbDesFile.TextAera.ScrollToCaret();		//视口不变(ScrollBar)
			rtbDesFile.TextAera.SelectionStart = selS;    //光标回到原来的位置
		}
		#endregion
		#region //自动保存译文
		/// <summary>
		/// The interval is in minutes: 10 gives 10 × 60 × 1000 = 600000 ms. The path field is
		/// locked while auto-save is on, so each tick saves to the same path.
		/// </summary>
		private void chkAutoSave_CheckedChanged(object sender, EventArgs e)
		{
			this.txtDesFile.Enabled = !(this.chkAutoSave.Checked);
			this.timerAutoSave.Interval = Convert.ToInt32(this.numInterval.Value) * 60 * 1000;
			this.timerAutoSave.Enabled = chkAutoSave.Checked;
		}
		/// <summary>
		/// Any change that leaves text in the box counts as unsaved, including text put there by
		/// loading; an empty box cannot be saved.
		/// </summary>
		void rtbDesFile_TextChanged(object sender, EventArgs e)
		{
			if (this.rtbDesFile.TextAera.TextLength > 0)
			{
				this.btnDesSave.Enabled = true;
				this.menuSave.Enabled = true;
			}
			else{
				this.btnDesSave.Enabled = false;
				this.menuSave.Enabled = false;
			}
		}
		/// <summary>
		/// Saves only when there is something unsaved. After one failure auto-save is switched off
		/// and its checkbox disabled, so the error is not shown again on every tick.
		/// </summary>
		void timerAutoSave_Tick(object sender, EventArgs e)
		{
			if (this.menuSave.Enabled)
			{
				if(!SaveTraFile(this.txtDesFile.Text))
				{
					MessageBox.Show("自动保存失败，请检查文件名！");
					//停用本功能以免出现随时报警的现象
					this.timerAutoSave.Enabled = false;
					// Unchecking runs chkAutoSave_CheckedChanged, which unlocks the path field.
					this.chkAutoSave.Checked = false;
					this.chkAutoSave.Enabled = false;
				}
			}
		}
		#endregion

		#region //退出时保存文件
		/// <summary>
		/// With unsaved edits the user can cancel, discard, or save; if saving fails the save
		/// button stays enabled and closing is cancelled. Temporary files are deleted only once
		/// closing goes ahead.
		/// </summary>
		void frmTraEdit_FormClosing(object sender, FormClosingEventArgs e)
		{
			if (this.btnDesSave.Enabled)
			{
				DialogResult sv = MessageBox.Show("文件尚未保存，要在退出前保存吗？","警告",MessageBoxButtons.YesNoCancel, MessageBoxIcon.Warning);
				if (sv == DialogResult.Cancel )
				{
					e.Cancel = true;
				}
				else if (sv == DialogResult.Yes)
				{
					this.btnDes_Click(null,null);					
					e.Cancel = this.btnDesSave.Enabled;	//未能保存时不退出
				}
				else{
					e.Cancel = false;
				}
			}
			if (e.Cancel)
			{
				return;
			}
			//没有保存的必要了，直接删除临时文件即可
			if (this.PresentTraFile != "" )
			{
				System.IO.File.Delete(this.PresentTraFile);
			}
			if (this.PresentFilterFile != "")
			{
				System.IO.File.Delete(this.PresentFilterFile);
			}
			if (this.PresentFilterTraFile != "")
			{
				System.IO.File.Delete(this.PresentFilterTraFile);
			}
		}
		#endregion
		
		#region //加载行过滤后的文本及数组映射数据
		/// <summary>
		/// Writes a filtered copy of srcFileName and returns its path. It returns desFileName
		/// unchanged when there is nothing to write, and "" when an error occurred; callers treat
		/// "" as failure. With the flag at -1 it rebuilds FilterMapping from this file; otherwise it
		/// replays the existing map. The map must therefore be built from the source before the
		/// translation is filtered.
		/// </summary>
		private string ApplyFilter(string srcFileName, System.Text.Encoding encSrc, string desFileName, System.Text.Encoding encDes)
		{
			string desFilteredFile;
			try{
				// With a stale map and no line or comment filter there is nothing to filter, so no
				// file is written.
				if (this.FilterMapping[0] == -1 && this.txtmenuLineFilter.Text == "" && this.txtmenuCommentLine.Text == "")
				{	//虽然无需要转表，但是需要确认是否已有行筛选过的文件
					return desFileName;
				}
				if(desFileName == "")
				{	//在temp目录下新建一个文件作为消去脚本后的文件
					// A bare random name, so the file is created in the current directory.
					desFilteredFile = System.IO.Path.GetRandomFileName();
				}
				else{	//就现有路径新建一个文件
					desFilteredFile = desFileName;
				}
				System.IO.FileStream fsFFile = new FileStream(desFilteredFile, System.IO.FileMode.Create);
				System.IO.FileStream fsOrigin = new FileStream(srcFileName, System.IO.FileMode.Open);
				System.IO.StreamReader readerOrigin = new StreamReader(fsOrigin, encSrc);
				System.IO.StreamWriter writerFFile = new StreamWriter(fsFFile,encDes);
				//向文件读出当前行信息，并筛选该行是否符合要求
				string str = "";
				int lineNum = 0;
				// resID is the map's current capacity.
				int resID = this.FilterMapping.Length;
				if (this.FilterMapping[0] == -1)
				{
					//重建行过滤映射表
					while(!readerOrigin.EndOfStream)	
					{
						str = readerOrigin.ReadLine();
						lineNum++;
						if( lineNum >= resID)
						{
							resID += 500;	//每次预留数组500个空位，减少Resize的次数
							System.Array.Resize<int>(ref this.FilterMapping, resID);
						}
						
						//行过滤开始
						if (this.txtmenuCommentLine.Text != "")
						{
							this.PresentComment = this.txtmenuCommentLine.Text;
							string[] Comments = this.txtmenuCommentLine.Text.Split(',');
							bool commentOn = false;
							string headFilter = str.Trim().Replace("　","");	
							foreach(string strComment in Comments)
							{
								if (headFilter.IndexOf(strComment) == 0)	//有字符串可以匹配头部	
								{
									commentOn = true;
									break;
								}
							}
							if (commentOn)		//注释或忽略的行
							{					
								this.FilterMapping[lineNum] = -1;
								if (this.FilterMapping[lineNum - 1] != -1)
								{
									writerFFile.WriteLine();
								}
								continue;
							}	
						}
						//行筛选应用
						if (this.txtmenuLineFilter.Text != "")
						{
							this.PresentFilter = this.txtmenuLineFilter.Text;
							string[] Filters = this.txtmenuLineFilter.Text.Split(',');
							bool onFilter = false;
							foreach(string strFilter in Filters)
							{
								// A line is kept only if it contains one of the keywords and at
								// least one wide character.
								if(str.Contains(strFilter) && WordExtracter.ContainWideChar(str))		//还是必须有全角字符才行
								{
									int idxL = 0;
									//跳过行首的单字节字符，记录原始文本在原始行中的起始位置
									do{
										// The offset is the first character that takes two or more
										// UTF-8 bytes: for `say "你好"` the five one-byte characters
										// before 你 give offset 5.
										if (System.Text.Encoding.UTF8.GetByteCount(Convert.ToString(str[idxL])) < 2)
										{
											idxL++;
										}
										else{
											this.FilterMapping[lineNum] = idxL;
											break;
										}
									} while(idxL < str.Length);
									
									// Only the offset is stored; the written text is trimmed on
									// both sides.
									writerFFile.WriteLine(str.Substring(idxL, str.Length - idxL).Trim());
									onFilter = true;
									break;
								}
							}
							if (!onFilter)
							{
								this.FilterMapping[lineNum] = -1;	//不纳入映射表
								//多行空白行无需反复插入新行
								if( this.FilterMapping[lineNum - 1] != -1)
								{
									writerFFile.WriteLine();
								}
							}
						}
						else if (str.Trim() != ""){	//无需要过滤的行(null)
							this.FilterMapping[lineNum] = 0;
							writerFFile.WriteLine(str);
						}
						else {	//直接写入空行
							this.FilterMapping[lineNum] = -1;
							//多行空白行无需反复插入新行
							if( this.FilterMapping[lineNum - 1] != -1)
							{
								writerFFile.WriteLine();
							}
						}
					}
					// Marks the map as current; the filter text handlers set the flag back to -1
					// when the filter text changes.
					this.FilterMapping[0] = 1;	//启用过滤标记
					if (lineNum + 1 >= resID)
					{
						resID+=1;	//末尾标记需先扩充一格
						System.Array.Resize<int>(ref this.FilterMapping, resID);
					}
					// A -1 after the last line lets the replay branch look one slot ahead without
					// leaving the map; a 3-line file gets slot 4 set to -1.
					this.FilterMapping[lineNum + 1] = -1;
				}
				else{
					//按现有映射表提取文本
					while(!readerOrigin.EndOfStream && lineNum < resID)	
					{
						str = readerOrigin.ReadLine();
						lineNum++;
						if (this.FilterMapping[lineNum] != -1 && this.FilterMapping[lineNum] <= str.Length){	
							writerFFile.WriteLine(str.Substring(this.FilterMapping[lineNum], str.Length - this.FilterMapping[lineNum]).Trim());
							//是否需要补行(筛选留下的最末一行)
							if (this.FilterMapping[lineNum + 1] == -1)
							{
								writerFFile.WriteLine();
							}
						}
					}
				}
				readerOrigin.Close();
				writerFFile.Close();
				fsOrigin.Close();
				fsFFile.Close();
			}
			catch{
				// Any error returns "", which callers treat as failure.
				return "";
			}
			return desFilteredFile;
		}
		#endregion

		#region //替换文本编码方式
		/// <summary>
		/// With no file open, or the same encoding chosen, only the encoding is recorded. Otherwise
		/// the filtered copy is rewritten in the new encoding and the shown view is reloaded. When
		/// the source is hidden and the filtered copy cannot be made, the old encoding is kept.
		/// </summary>
		private void srcCodeChange(System.Text.Encoding OldEnc, System.Text.Encoding NewEnc)
		{
			if (OldEnc == NewEnc || this.PresentSrcFile == "")
			{
				this.encIn = NewEnc;	//尚未打开文件时只记下编码
				return;
			}
			try{
				this.PresentFilterFile = ApplyFilter(this.PresentSrcFile, NewEnc,this.PresentFilterFile, NewEnc);
				if (this.PresentFilterFile == "" && srcHide) {return;}	//隐藏脚本时需要行筛选文件
				this.encIn = NewEnc;

				//重新加载源文件
				if(!srcHide)
				{
					GBLoad(this.rtbSrcFile.TextAera, PresentSrcFile, this.encIn);
				}
				else{
					GBLoad(this.rtbSrcFile.TextAera, this.PresentFilterFile, this.encIn);
				}
			}
			
			catch{
				MessageBox.Show("出错了！");
			}
		}
		#endregion
		#region //替换与显示方式相同的文本编码方式
		/// <summary>
		/// The box text is first written with the old encoding and then read back with the new one,
		/// so the bytes on disk are reinterpreted rather than converted; later saves write in the
		/// new encoding. In the filtered view the edits are merged into the working copy before the
		/// change.
		/// </summary>
		private void desCodeChange(System.Text.Encoding OldEnc, System.Text.Encoding NewEnc)
		{
			if (OldEnc == NewEnc || this.PresentTraFile == "")
			{
				this.encOut = NewEnc;
				return;
			}
			try{
				if (!desHide)
				{
					//保存临时文件
					this.GBSave(this.rtbDesFile.TextAera.Text, PresentTraFile, OldEnc);
					this.encOut = NewEnc;
					//先保存译文，再加载全文翻译后文本
					this.GBLoad(this.rtbDesFile.TextAera, this.PresentTraFile, this.encOut);
				}
				else{
					this.GBSave(this.rtbDesFile.TextAera.Text, this.PresentFilterTraFile, OldEnc);
					if (!SaveTmpTraFile(this.PresentSrcFile, this.FilterMapping, this.PresentFilterTraFile, this.PresentTraFile))
					{
						return;
					}
					this.encOut = NewEnc;
					//加载消去脚本并行过滤后文本
					GBLoad(this.rtbDesFile.TextAera, this.PresentFilterTraFile, this.encOut);
				}
			}
			catch{
				MessageBox.Show("出错了！");
			}
		}
		#endregion
		
		#region //重建提取器
		/// <summary>
		/// Builds new extractors for the current files. Filter texts are passed only for filters
		/// that are switched on, the unit boxes are cleared, the map is marked stale and the source
		/// box is locked. The buttons and menus then follow the edit mode.
		/// </summary>
		private void ResetExtractors()
		{
			//1必须首先准备所有提取器的参数
			string tmpComment = "";
			string tmpLine = "";
			string tmpPunc = "";
			string tmpName = "";
			if (menuLineFilter.Checked){
				tmpLine = this.txtmenuLineFilter.Text;
				tmpComment = this.txtmenuCommentLine.Text;
			}
			if (menuPuncFilter.Checked) {tmpPunc = this.txtmenuPuncFilter.Text;}
			if (menuNameFilter.Checked) {tmpName = this.txtmenuNameFilter.Text;}
			
			//1必须首先清空所有的文本与历史记录
			this.txtSrcText.Text = "";	
			this.txtTraText.Text = "";
			//1强制重建行过滤表
			this.FilterMapping[0] = -1;
			
			//1强制开启只读模式
			this.rtbSrcFile.TextAera.ReadOnly = true;

			//1创建提取器
			Src = new WordExtracter(this.rtbSrcFile.TextAera,this.txtSrcText,tmpComment,tmpLine,tmpPunc,tmpName,menuInnerFilter.Checked);
			Des = new WordExtracter(this.rtbDesFile.TextAera,this.txtTraText,tmpComment,tmpLine,tmpPunc,tmpName,menuInnerFilter.Checked);
			if(this.Src == null || this.Des == null)
			{
				MessageBox.Show("提取器创建失败！");
				btnSrcHide.Enabled = false;
				btnDesHide.Enabled = false;
				menuControl.Enabled = false;
				btnExtract.Enabled = false;btnNextS.Enabled = false;btnPrevious.Enabled = false;
				return;
			}
			menuExtract.Enabled = true;
			// Next and Previous stay off until an Extract sets a start point.
			menuNext.Enabled = false;
			menuPrevious.Enabled = false;
			//1生成提取器时需要启用切换源/译文窗口开关
			btnSrcHide.Enabled = true;	
			btnDesHide.Enabled = true;
			
			//1根据当前模式恢复提取器的状态
			if (this.editMode != EditMode.DirectEdit){
				menuControl.Enabled = true;
				btnExtract.Enabled = this.menuExtract.Enabled;
				btnNextS.Enabled = this.menuNext.Enabled;
				btnPrevious.Enabled = this.menuPrevious.Enabled;
				//进一步设置编辑区的只读状态
				if (PresentSrcFile != "" && PresentTraFile != ""){
					this.txtTraText.ReadOnly = false;
				}
				else{
					this.txtTraText.ReadOnly = true;
				}
				this.Des.FocusViewer = true;
			}
			else{
				this.menuControl.Enabled = false;
			}
			if (this.editMode == EditMode.ExtractLine)
			{
				this.Src.LineMode = true;
				this.Des.LineMode = true;
			}
			//1强制更改显示模式为与活动模式相符
			this.Src.ViewAsLineMode = true;
			this.Des.ViewAsLineMode = false;
			//联表颜色设置
				SetLabelColor();
			ChangeStatus();
		}
		#endregion

		#region //热键控制相关
		/// <summary>
		/// Called when the form is activated; Deactivate removes all of them, so the hotkeys work
		/// only while the form is active. In DirectEdit only save, load and open are registered.
		/// WndProc maps each id to its handler.
		/// </summary>
		private void RegHotKeys()
		{
			//注册核心热键
			HotKeys.RegisterHotKey(this.Handle, 253874, HotKeys.KeyModifiers.Ctrl, Keys.S);	//Save
			HotKeys.RegisterHotKey(this.Handle, 253875, HotKeys.KeyModifiers.Ctrl, Keys.L);	//Des Load
			HotKeys.RegisterHotKey(this.Handle, 253876, HotKeys.KeyModifiers.Ctrl, Keys.O);	//Open
			//注册提取模式相关热键
			if (this.editMode != EditMode.DirectEdit){
				HotKeys.RegisterHotKey(this.Handle, 253880, HotKeys.KeyModifiers.Ctrl, Keys.T);	//Extract
				HotKeys.RegisterHotKey(this.Handle, 253877, HotKeys.KeyModifiers.Ctrl, Keys.Enter);	//Send
				HotKeys.RegisterHotKey(this.Handle, 253878, HotKeys.KeyModifiers.None, Keys.Next);		//PgDn
				HotKeys.RegisterHotKey(this.Handle, 253879, HotKeys.KeyModifiers.None, Keys.Prior);	//PgUp
				HotKeys.RegisterHotKey(this.Handle, 253880, HotKeys.KeyModifiers.Ctrl, Keys.T);	//Extract
			}
		}

		/// <summary>
		/// The loop covers all seven ids from 253874 to 253880; an id that was never registered
		/// simply fails to unregister.
		/// </summary>
		private void UnregHotKeys()
		{
			for (int idx = 253874; idx < 253881 ; idx++)
			{
				HotKeys.UnregisterHotKey(this.Handle, idx);
			}
		}
		#endregion
		#region //判断译文输入区内是否含有实质内容并控制提交按钮
		/// <summary>
		/// Text made only of line breaks counts as empty: "\n\n" clears the box and disables Send.
		/// Clearing raises TextChanged again, which finds "" and stops.
		/// </summary>
		private void txtTraText_TextChanged(object sender, EventArgs e)
		{
			string str = this.txtTraText.Text.Replace("\n","");
			if (str == "")
			{
				this.btnInputSend.Enabled = false;
				this.txtTraText.Text = "";
			}
			else{
				this.btnInputSend.Enabled = true;
			}

		}
		#endregion

		#region //热键消息控制
		/// <summary>
		/// Messages with this code carry the id given to RegisterHotKey in WParam. Each hotkey runs
		/// its handler only when the matching menu item or button is enabled, so hotkeys follow the
		/// same rules as the UI. Every message still reaches base.WndProc.
		/// </summary>
		protected override void WndProc(ref Message m)
		{
			if (m.Msg == 0x0312 )
			{
				switch (m.WParam.ToInt32())
				{
					case 253874:
						if (this.menuSave.Enabled)
						{
							this.btnDes_Click(null,null);
						}
						break;
					case 253875:
						if (this.menuLoad.Enabled)
						{
							this.btnDesLoad_Click(null,null);
						}
						break;
					case 253876:
						if (this.menuOpen.Enabled)
						{
							this.btnSrcOpen_Click(null,null);
						}
						break;
					case 253877:
						if (this.btnInputSend.Enabled)
						{
							this.btnInputSend_Click(null,null);
						}
						break;
					case 253878:
						if (this.menuNext.Enabled)
						{
							this.menuNext_Click(null,null);
						}
						break;
					case 253879:
						if (this.menuPrevious.Enabled)
						{
							this.menuPrevious_Click(null,null);
						}
						break;
					case 253880:
						if(this.menuExtract.Enabled)
						{
							this.menuExtract_Click(null,null);
						}
						break;
				}
			}
			base.WndProc(ref m);
		}
		#endregion
		void frmTraEdit_Deactivate(object sender, EventArgs e)
		{
			this.UnregHotKeys();
		}
		void frmTraEdit_Activated(object sender, EventArgs e)
		{
			this.RegHotKeys();
		}
		//设置autosave时间间隔后自动关闭自动保存选项，若选项已启用则在延时后重启
		void numInterval_ValueChanged(object sender, EventArgs e)
		{
			this.timerAutoSave.Enabled = false;
			this.timerAutoSave.Interval = Convert.ToInt32(this.numInterval.Value) * 60 * 1000;
			this.timerAutoSave.Enabled = this.chkAutoSave.Checked;
		}
		#region //Menu Set相关实现
		/// <summary>
		/// Each layout pair works like radio buttons: the chosen item is checked, its partner
		/// unchecked, and the splitter is placed at half the area, e.g. 300 for a height of 600.
		/// </summary>
		void frmUD_Click(object sender, EventArgs e)
		{
			frmUD.Checked = true;
			frmLR.Checked = false;
			splitBottom.Orientation = Orientation.Horizontal;	//上下
			splitBottom.SplitterDistance = Convert.ToInt32(this.splitBottom.ClientRectangle.Height / 2);
		}
		void frmLR_Click(object sender, EventArgs e)
		{
			frmUD.Checked = false;
			frmLR.Checked = true;
			splitBottom.Orientation = Orientation.Vertical;	//左右
			splitBottom.SplitterDistance = Convert.ToInt32(this.splitBottom.ClientRectangle.Width / 2);
		}
		void fileLR_Click(object sender, EventArgs e)
		{
			fileLR.Checked = true;
			fileUD.Checked = false;
			splitFiles.Orientation = Orientation.Vertical;	//左右
			splitFiles.SplitterDistance = Convert.ToInt16(splitFiles.ClientRectangle.Width / 2);
		}
		void fileUD_Click(object sender, EventArgs e)
		{
			fileLR.Checked = false;
			fileUD.Checked = true;
			splitFiles.Orientation = Orientation.Horizontal;	//上下
			splitFiles.SplitterDistance = Convert.ToInt16(splitFiles.ClientRectangle.Height / 2);
		}
		void transLR_Click(object sender, EventArgs e)
		{
			transUD.Checked = false;
			transLR.Checked = true;
			splitInput.Orientation = Orientation.Vertical;	//左右
			splitInput.SplitterDistance = Convert.ToInt32(splitInput.ClientRectangle.Width / 2);
		}
		void transUD_Click(object sender, EventArgs e)
		{
			transUD.Checked = true;
			transLR.Checked = false;
			splitInput.Orientation = Orientation.Horizontal;	//上下
			splitInput.SplitterDistance = Convert.ToInt32(splitInput.ClientRectangle.Height / 2);
		}
		/// <summary>
		/// The four read items act as one radio group; srcCodeChange compares the new encoding with
		/// the current encIn.
		/// </summary>
		void readgb2312_Click(object sender, EventArgs e)
		{
			readgb2312.Checked = true;
			readgb18030.Checked = false;
			readjis.Checked = false;
			readbig5.Checked = false;
			cpRead.Text = "原文: gb2312";
			this.srcCodeChange(encIn, System.Text.Encoding.GetEncoding("gb2312"));

		}
		void readgb18030_Click(object sender, EventArgs e)
		{
			readgb2312.Checked = false;
			readgb18030.Checked = true;
			readjis.Checked = false;
			readbig5.Checked = false;
			cpRead.Text = "原文: gb18030";
			this.srcCodeChange(encIn, System.Text.Encoding.GetEncoding("gb18030"));
		}
		void readjis_Click(object sender, EventArgs e)
		{
			readgb2312.Checked = false;
			readgb18030.Checked = false;
			readjis.Checked = true;
			readbig5.Checked = false;
			cpRead.Text = "原文: Shift-JIS";
			this.srcCodeChange(encIn, System.Text.Encoding.GetEncoding("shift_jis"));
		}
		void readbig5_Click(object sender, EventArgs e)
		{
			readgb2312.Checked = false;
			readgb18030.Checked = false;
			readjis.Checked = false;
			readbig5.Checked = true;
			cpRead.Text = "原文: BIG5";
			this.srcCodeChange(encIn, System.Text.Encoding.GetEncoding("big5"));
		}

		/// <summary>
		/// The four write items act as one radio group; desCodeChange compares the new encoding
		/// with the current encOut.
		/// </summary>
		void writegb2312_Click(object sender, EventArgs e)
		{
			writegb2312.Checked = true;
			writegb18030.Checked = false;
			writejis.Checked = false;
			writebig5.Checked = false;
			cpWrite.Text = "输出: gb2312";
			this.desCodeChange(encOut, System.Text.Encoding.GetEncoding("gb2312"));

		}
		void writegb18030_Click(object sender, EventArgs e)
		{
			writegb2312.Checked = false;
			writegb18030.Checked = true;
			writejis.Checked = false;
			writebig5.Checked = false;
			cpWrite.Text = "输出: gb18030";
			this.desCodeChange(encOut, System.Text.Encoding.GetEncoding("gb18030"));
		}
		void writejis_Click(object sender, EventArgs e)
		{
			writegb2312.Checked = false;
			writegb18030.Checked = false;
			writejis.Checked = true;
			writebig5.Checked = false;
			cpWrite.Text = "输出: Shift_JIS";
			this.desCodeChange(encOut, System.Text.Encoding.GetEncoding("shift_jis"));
		}
		void writebig5_Click(object sender, EventArgs e)
		{
			writegb2312.Checked = false;
			writegb18030.Checked = false;
			writejis.Checked = false;
			writebig5.Checked = true;
			cpWrite.Text = "输出: BIG5";
			this.desCodeChange(encOut, System.Text.Encoding.GetEncoding("big5"));
		}
		#endregion
		#region //编辑模式的设定
		/// <summary>
		/// Leaving an extract mode hides the input panel, moves the splitter to the full size,
		/// removes the send, next, previous and extract hotkeys, and makes the translation box
		/// editable.
		/// </summary>
		void directEdit_Click(object sender, EventArgs e)
		{
			this.directEdit.Checked = true;
			this.extractWord.Checked = false;
			this.extractLine.Checked = false;
			this.sbMode.Text = "编辑模式: 直接编辑";

			if (this.editMode != EditMode.DirectEdit)
			{
				this.splitBottom.Panel2.Hide();
				this.btnInputSend.Enabled = false;
				this.menuControl.Enabled = false;

				if (this.frmUD.Checked)
				{
					this.splitBottom.SplitterDistance = this.splitBottom.ClientRectangle.Height;	//上下
				}
				else
				{
					this.splitBottom.SplitterDistance = this.splitBottom.ClientRectangle.Width;	//左右
				}
				HotKeys.UnregisterHotKey(this.Handle, 253877);	//发送快捷键
				HotKeys.UnregisterHotKey(this.Handle, 253878);	//前进快捷键
				HotKeys.UnregisterHotKey(this.Handle, 253879);	//后退快捷键
				HotKeys.UnregisterHotKey(this.Handle, 253880);	//提取快捷键
				this.rtbDesFile.TextAera.ReadOnly = false;
			}
			// The mode is set after the checks above, so they compare against the mode being left.
			this.editMode = EditMode.DirectEdit;
			if (this.Src != null && this.Des != null)
			{
				this.Src.LineMode = false;
				this.Des.LineMode = false;
			}
		}
		/// <summary>
		/// Coming from DirectEdit, the input panel is shown again at half size, the extract hotkeys
		/// are registered again and the translation box is locked. Command buttons copy their
		/// enabled state from the menu items.
		/// </summary>
		void extractWord_Click(object sender, EventArgs e)
		{
			this.directEdit.Checked = false;
			this.extractWord.Checked = true;
			this.extractLine.Checked = false;
			this.sbMode.Text = "编辑模式: 逐词替换";

			if (this.editMode == EditMode.DirectEdit)
			{
				if(this.Src != null && this.Des != null)
				{
					this.menuControl.Enabled = true;
					this.btnExtract.Enabled = this.menuExtract.Enabled;
					this.btnNextS.Enabled = this.menuNext.Enabled;
					this.btnPrevious.Enabled = this.menuPrevious.Enabled;
				}
				
				//恢复文本框可操作性
				if (this.frmUD.Checked)
				{
					this.splitBottom.Orientation = Orientation.Horizontal;	//上下
					splitBottom.SplitterDistance = Convert.ToInt32(this.splitBottom.ClientRectangle.Height / 2);
				}
				else {
					this.splitBottom.Orientation = Orientation.Vertical;	//左右
					this.splitBottom.SplitterDistance = Convert.ToInt32(this.splitBottom.ClientRectangle.Width / 2);
				}
				this.splitBottom.Panel2.Show();
				// Send is enabled by the same rule as in txtTraText_TextChanged.
				if (this.txtTraText.Text.Replace("\n","") != "")
				{
					this.btnInputSend.Enabled = true;
				}
				
				HotKeys.RegisterHotKey(this.Handle, 253877, HotKeys.KeyModifiers.Ctrl, Keys.Enter);	//发送快捷键
				HotKeys.RegisterHotKey(this.Handle, 253878, HotKeys.KeyModifiers.None, Keys.Next);	//前进快捷键
				HotKeys.RegisterHotKey(this.Handle, 253879, HotKeys.KeyModifiers.None, Keys.Prior);	//后退快捷键
				HotKeys.RegisterHotKey(this.Handle, 253880, HotKeys.KeyModifiers.Ctrl, Keys.T);	//提取快捷键

				//锁定上下文显示文本框
				this.rtbDesFile.TextAera.ReadOnly = true;
			}
			this.editMode = EditMode.ExtractWord;
			if (this.Src != null && this.Des != null)
			{
				this.Src.LineMode = false;
				this.Des.LineMode = false;
			}
		}
		/// <summary>
		/// Same switch as extractWord_Click, but both extractors are put in line mode.
		/// </summary>
		void extractLine_Click(object sender, EventArgs e)
		{
			this.directEdit.Checked = false;
			this.extractWord.Checked = false;
			this.extractLine.Checked = true;
			this.sbMode.Text = "编辑模式: 逐行替换";

			if (this.editMode == EditMode.DirectEdit)
			{
				if(this.Src != null && this.Des != null)
				{
					this.menuControl.Enabled = true;
					this.btnExtract.Enabled = this.menuExtract.Enabled;
					this.btnNextS.Enabled = this.menuNext.Enabled;
					this.btnPrevious.Enabled = this.menuPrevious.Enabled;
				}
            
				//恢复文本框可操作性
				if (this.frmUD.Checked)
				{
					this.splitBottom.Orientation = Orientation.Horizontal;	//上下
					splitBottom.SplitterDistance = Convert.ToInt32(this.splitBottom.ClientRectangle.Height / 2);
				}
				else {
					this.splitBottom.Orientation = Orientation.Vertical;	//左右
					this.splitBottom.SplitterDistance = Convert.ToInt32(this.splitBottom.ClientRectangle.Width / 2);
				}
				this.splitBottom.Panel2.Show();
				if (this.txtTraText.Text.Replace("\n","") != "")
				{
					this.btnInputSend.Enabled = true;
				}
				
				HotKeys.RegisterHotKey(this.Handle, 253877, HotKeys.KeyModifiers.Ctrl, Keys.Enter);	//发送快捷键
				HotKeys.RegisterHotKey(this.Handle, 253878, HotKeys.KeyModifiers.None, Keys.Next);	//前进快捷键
				HotKeys.RegisterHotKey(this.Handle, 253879, HotKeys.KeyModifiers.None, Keys.Prior);	//后退快捷键
				HotKeys.RegisterHotKey(this.Handle, 253880, HotKeys.KeyModifiers.Ctrl, Keys.T);	//提取快捷键

				//锁定上下文显示文本框
				this.rtbDesFile.TextAera.ReadOnly = true;

			}
			this.editMode = EditMode.ExtractLine;
			if (this.Src != null && this.Des != null)
			{
				this.Src.LineMode = true;
				this.Src.ViewAsLineMode = true;
				this.Des.LineMode = true;
				this.Des.ViewAsLineMode = false;
			}
		}
		#endregion
		#region //提取对话单元及相关设置
		/// <summary>
		/// Starts both extractors at the caret of their own box, so matching places must be chosen
		/// in both boxes first. Navigation states follow Src only, on the basis that Des moves in
		/// step with it.
		/// </summary>
		private void menuExtract_Click(object sender, EventArgs e)
		{
			if(this.Src == null || this.Des == null)
			{
				return ;
			}
			if (chkLink.Checked){chkLink.Checked = false;}	
			Src.BeginExtract(rtbSrcFile.TextAera.SelectionStart);
			Des.BeginExtract(rtbDesFile.TextAera.SelectionStart);
			this.menuNext.Enabled = !(Src.IsEnd);
			this.menuPrevious.Enabled = !(Src.IsHead);
			this.menuClearHistory.Enabled = this.Src.ExistBacklog;
			this.btnNextS.Enabled = this.menuNext.Enabled;
			this.btnPrevious.Enabled = this.menuPrevious.Enabled;
			this.btnClearHistory.Enabled = this.menuClearHistory.Enabled;
			this.ChangeStatus();
		}
		/// <summary>
		/// Moves both extractors forward and refreshes navigation and history states from Src.
		/// </summary>
		void menuNext_Click(object sender, EventArgs e)
		{
			if(this.Src == null || this.Des == null)
			{
				return ;
			}
			if (chkLink.Checked){chkLink.Checked = false;}	
			Src.Next();Des.Next();
			this.menuPrevious.Enabled = !Src.IsHead;
			this.menuNext.Enabled = !Src.IsEnd;
			this.menuClearHistory.Enabled = this.Src.ExistBacklog;
			this.btnNextS.Enabled = this.menuNext.Enabled;
			this.btnPrevious.Enabled = this.menuPrevious.Enabled;
			this.btnClearHistory.Enabled = this.menuClearHistory.Enabled;
			this.ChangeStatus();
		}
		/// <summary>
		/// Moves both back; the clear-history state is left as it was.
		/// </summary>
		void menuPrevious_Click(object sender, EventArgs e)
		{
			if(this.Src == null || this.Des == null)
			{
				return ;
			}
			if (chkLink.Checked){chkLink.Checked = false;}	
			Src.Previous();Des.Previous();
			this.menuPrevious.Enabled = !Src.IsHead;
			this.menuNext.Enabled = !Src.IsEnd;
			this.btnPrevious.Enabled = this.menuPrevious.Enabled;
			this.btnNextS.Enabled = this.menuNext.Enabled;
			this.ChangeStatus();
		}
		void menuClearHistory_Click(object sender, EventArgs e)
		{
			if(this.Src == null || this.Des == null)
			{
				return ;
			}
			if (MessageBox.Show("此操作不可恢复！真的要清除历史记录吗？","ScriTra", MessageBoxButtons.OKCancel, MessageBoxIcon.Question)
			    == DialogResult.OK )
			{
				this.ClearHis();
			}
		}
		/// <summary>
		/// After clearing, only Extract can be used until a new start point is set.
		/// </summary>
		private void ClearHis()
		{
			if(this.Src == null || this.Des == null)
			{
				return ;
			}
			try{
				Src.ClearHistory();	Des.ClearHistory();
				this.menuClearHistory.Enabled = false;
				this.menuPrevious.Enabled = false;
				this.menuNext.Enabled = false;
				this.menuExtract.Enabled = true;
				this.btnNextS.Enabled = this.menuNext.Enabled;
				this.btnPrevious.Enabled = this.menuPrevious.Enabled;
				this.btnClearHistory.Enabled = this.menuClearHistory.Enabled;
				this.btnExtract.Enabled = this.menuExtract.Enabled;
				this.ChangeStatus();
			}
			catch{
				MessageBox.Show("清除历史时出错");
			}
		}
		#endregion
		#region //对行筛选器进行文本同步更新
		private void txtLineFilter_TextChanged(object sender, EventArgs e)
		{
			// Each pair of boxes is synced only when the texts differ. The two TextChanged
			// handlers therefore stop after one round instead of calling each other forever.
			// The menu box is set through its hosted TextBox: Mono's ToolStripTextBox.Text
			// raises TextChanged once before the text changes, which would copy the old text
			// back here and put the caret at the start.
			if (this.txtLineFilter.Text != this.txtmenuLineFilter.Text)
			{
				this.txtmenuLineFilter.TextBox.Text = this.txtLineFilter.Text;
			}
		}
		void txtPuncFilter_TextChanged(object sender, EventArgs e)
		{
			if (this.txtPuncFilter.Text != this.txtmenuPuncFilter.Text)
			{
				this.txtmenuPuncFilter.TextBox.Text = this.txtPuncFilter.Text;
			}
		}
		void txtNameFilter_TextChanged(object sender, EventArgs e)
		{
			if (this.txtNameFilter.Text != this.txtmenuNameFilter.Text)
			{
				this.txtmenuNameFilter.TextBox.Text = this.txtNameFilter.Text;
			}
		}
		void txtCommentLine_TextChanged(object sender, EventArgs e)
		{
			if (this.txtCommentLine.Text != this.txtmenuCommentLine.Text)
			{
				this.txtmenuCommentLine.TextBox.Text = this.txtCommentLine.Text;
			}
		}
		#endregion
		#region //标签变色组
		/// <summary>
		/// Red marks a filter that is on and gray one that is off; each filter's text boxes are
		/// enabled only while it is on, and the comment box follows the line filter.
		/// </summary>
		void SetLabelColor()
		{
			if (this.menuLineFilter.Checked)
			{
				this.labelLine.ForeColor = System.Drawing.Color.Red;
			}
			else{
				this.labelLine.ForeColor = System.Drawing.Color.Gray;
			}
			if (this.menuPuncFilter.Checked)
			{
				this.labelPunc.ForeColor = System.Drawing.Color.Red;
			}
			else{
				this.labelPunc.ForeColor = System.Drawing.Color.Gray;
			}
			if (this.menuNameFilter.Checked)
			{
				this.labelName.ForeColor = System.Drawing.Color.Red;
			}
			else{
				this.labelName.ForeColor = System.Drawing.Color.Gray;
			}
			if (this.menuInnerFilter.Checked)
			{
				this.labelInner.ForeColor = System.Drawing.Color.Red;
			}
			else{
				this.labelInner.ForeColor = System.Drawing.Color.Gray;
			}
			//禁用行筛选框
			this.txtLineFilter.Enabled = menuLineFilter.Checked;
			this.txtCommentLine.Enabled = menuLineFilter.Checked;
			this.txtPuncFilter.Enabled = menuPuncFilter.Checked;
			this.txtNameFilter.Enabled = menuNameFilter.Checked;
		}
		
		/// <summary>
		/// Copies the text to the panel box, whose handler then finds both equal and stops. A
		/// change from PresentFilter, the text used at the last rebuild, marks the map stale.
		/// </summary>
		void txtmenuLineFilter_TextChanged(object sender, EventArgs e)
		{
			if (this.txtmenuLineFilter.Text != this.txtLineFilter.Text)
			{	
				this.txtLineFilter.Text = this.txtmenuLineFilter.Text;
			}
			if (this.PresentFilter != this.txtmenuLineFilter.Text)
			{
				this.FilterMapping[0] = -1;
			}
			if (this.Src != null && this.Des != null)
			{
				this.Src.LineFilter = this.txtmenuLineFilter.Text;
				this.Des.LineFilter = this.txtmenuLineFilter.Text;
			}
		}
		/// <summary>
		/// Punctuation filtering does not affect the line map, so only the extractors are updated.
		/// </summary>
		void txtmenuPuncFilter_TextChanged(object sender, EventArgs e)
		{
			if (this.txtmenuPuncFilter.Text != this.txtPuncFilter.Text)
			{
				this.txtPuncFilter.Text = this.txtmenuPuncFilter.Text;
			}
			if (this.Src != null && this.Des != null)
			{
				this.Src.PuncFilter = this.txtmenuPuncFilter.Text;
				this.Des.PuncFilter = this.txtmenuPuncFilter.Text;
			}
			
		}
		void txtmenuNameFilter_TextChanged(object sender, EventArgs e)
		{
			if (this.txtmenuNameFilter.Text != this.txtNameFilter.Text)
			{
				this.txtNameFilter.Text = this.txtmenuNameFilter.Text;
			}
			if (this.Src != null && this.Des != null)
			{
				this.Src.NameFilter = this.txtmenuNameFilter.Text;
				this.Des.NameFilter = this.txtmenuNameFilter.Text;
			}
		}
		/// <summary>
		/// Works like the line filter handler: comment prefixes also shape the map, so a change
		/// from PresentComment marks it stale.
		/// </summary>
		void txtmenuCommentLine_TextChanged(object sender, EventArgs e)
		{
			if (this.txtmenuCommentLine.Text != this.txtCommentLine.Text)
			{
				this.txtCommentLine.Text = this.txtmenuCommentLine.Text;
			}
			if (this.PresentComment != this.txtmenuCommentLine.Text)
			{
				this.FilterMapping[0] = -1;
			}
			if (this.Src != null && this.Des != null)
			{
				this.Src.CommentFilter = this.txtmenuCommentLine.Text;
				this.Des.CommentFilter = this.txtmenuCommentLine.Text;
			}
		}
		/// <summary>
		/// Turning a filter back on also pushes the current texts again, since edits made while it
		/// was off may not have reached the extractors.
		/// </summary>
		void menuLineFilter_CheckedChanged(object sender, EventArgs e)
		{
			this.SetLabelColor();
			if (this.Src == null || this.Des == null){return;}
			//更改本过滤器状态
			this.Src.EnableLineFilter = this.menuLineFilter.Checked;
			this.Des.EnableLineFilter = this.menuLineFilter.Checked;
			//恢复自动
			if(this.menuLineFilter.Checked)
			{
				this.Src.LineFilter = this.txtmenuLineFilter.Text;
				this.Des.LineFilter = this.txtmenuLineFilter.Text;
				this.Src.CommentFilter = this.txtmenuCommentLine.Text;
				this.Des.CommentFilter = this.txtmenuCommentLine.Text;
			}
		}
		void menuPuncFilter_CheckedChanged(object sender, EventArgs e)
		{
			this.SetLabelColor();
			if (this.Src == null || this.Des == null){return;}
			//更改本过滤器状态
			this.Src.EnablePuncFilter = this.menuPuncFilter.Checked;
			this.Des.EnablePuncFilter = this.menuPuncFilter.Checked;
			//恢复自动
			if(this.menuPuncFilter.Checked)
			{
				this.Src.PuncFilter = this.txtmenuPuncFilter.Text;
				this.Des.PuncFilter = this.txtmenuPuncFilter.Text;
			}
		}
		void menuNameFilter_CheckedChanged(object sender, EventArgs e)
		{
			this.SetLabelColor();
			if (this.Src == null || this.Des == null){return;}
			//更改本过滤器状态
			this.Src.EnableNameFilter = this.menuNameFilter.Checked;
			this.Des.EnableNameFilter = this.menuNameFilter.Checked;
			//恢复自动
			if(this.menuNameFilter.Checked)
			{
				this.Src.NameFilter = this.txtmenuNameFilter.Text;
				this.Des.NameFilter = this.txtmenuNameFilter.Text;
			}
		}
		void menuInnerFilter_CheckedChanged(object sender, EventArgs e)
		{	
			this.SetLabelColor();
			if (this.Src == null || this.Des == null){return;}
			//更改本过滤器状态
			this.Src.EnableInnerScriptFilter = this.menuInnerFilter.Checked;
			this.Des.EnableInnerScriptFilter = this.menuInnerFilter.Checked;
		}	
		/// <summary>
		/// Each label toggles its menu item, whose CheckedChanged handler does the rest.
		/// </summary>
		void labelLine_Click(object sender, EventArgs e)
		{
			this.menuLineFilter.Checked = !this.menuLineFilter.Checked;
		}
		void labelPunc_Click(object sender, EventArgs e)
		{
			this.menuPuncFilter.Checked = !this.menuPuncFilter.Checked;
		}
		void labelName_Click(object sender, EventArgs e)
		{
			this.menuNameFilter.Checked = !this.menuNameFilter.Checked;
		}
		void labelInner_Click(object sender, EventArgs e)
		{
			this.menuInnerFilter.Checked = !this.menuInnerFilter.Checked;
		}
		#endregion
		/// <summary>
		/// Ctrl shortcuts on the selected text go through ModifyFilter.
		/// </summary>
		void txtTraText_KeyUp(object sender, KeyEventArgs e)
		{
			if (e.Control)
			{
				this.ModifyFilter(this.txtTraText.SelectedText,e);
			}
		}
		void menuHelp_Click(object sender, EventArgs e)
		{
			MessageBox.Show("你看到了一份详细的帮助手册，感到神清气爽，恍如转世重生");
		}

		#region //读取窗口
		/// <summary>
		/// The setup window is modal and owned by this form.
		/// </summary>
		void menuFilterSetup_Click(object sender, EventArgs e)
		{
			if (this.frmChild == null)
			{
				this.frmChild = new frmFilterSetup();
				this.frmChild.Owner = this;
			}
			this.frmChild.ShowDialog();
		}
		#endregion

		private void txtSrcText_KeyUp(object sender, KeyEventArgs e)
		{
			if (e.Control)
			{
				this.ModifyFilter(this.txtSrcText.SelectedText, e);
			}
		}
		/// <summary>
		/// Shows the 1-based line of the source caret over the line count, e.g. "3 / 120", followed
		/// by the extractor's log position and count.
		/// </summary>
		private void ChangeStatus()
		{
			if (this.PresentSrcFile == "" || this.Src == null)
			{
				statusLabel.Text = "你啥米都没有打开";
				return ;
			}
			this.statusLabel.Text = "当前位置：" + (this.rtbSrcFile.TextAera.GetLineFromCharIndex(this.rtbSrcFile.TextAera.SelectionStart) + 1) + " / " 
				+ this.rtbSrcFile.TextAera.Lines.Length + " 行    " + this.Src.CurrentLogIndex +" / " + this.Src.CurrentLogNum + " 分词（最多保留500）";
		}
		/// <summary>
		/// Only the first character of the cleaned selection is toggled: " 。」" becomes "。」" and
		/// toggles 。. Removing it takes out every copy of that character from the list.
		/// </summary>
		private void ModifyPunc(string Puncs)
		{
			string tmpText = Puncs.Trim().Replace(" ","").Replace("\n","").Replace("\t","").Replace("　","");
			if(tmpText != "")
			{
				if(this.txtmenuPuncFilter.Text.IndexOf(tmpText[0]) == -1)	//不包含该符号时加入，否则移除
				{
					this.txtmenuPuncFilter.Text += tmpText[0];
				}
				else{
					this.txtmenuPuncFilter.Text = this.txtmenuPuncFilter.Text.Replace(tmpText[0].ToString(),"");
				}
			}
		}
		/// <summary>
		/// Each comma-separated piece has all kinds of spaces and tabs removed and is used only if
		/// it holds a wide character. Pieces are toggled as whole items; with a single item "A",
		/// toggling "A" finds it at 0 and leaves "".
		/// </summary>
		private void ModifyName(string Names)
		{
			string[] Filters = Names.Split(',');
			string tmpText = "";
			foreach(string str in Filters)
			{
				tmpText = str.Trim().Replace(" ","").Replace("\n","").Replace("　","").Replace("\t","");
				if(tmpText != "" && WordExtracter.ContainWideChar(tmpText))
				{
					if(this.txtmenuNameFilter.Text == "")
					{
						this.txtmenuNameFilter.Text = tmpText;
					}
					else{
						// Presence is tested by whole item. Example: with "A,B", toggling "B" finds
						// it at 2 and removes ",B", while toggling "A" finds it at 0 and removes
						// "A,".
						int pos = ("," + this.txtmenuNameFilter.Text + ",").IndexOf("," + tmpText + ",");
						switch(pos)
						{
							case -1:
								this.txtmenuNameFilter.Text += ("," + tmpText);
								break;
							case 0:
								if (this.txtmenuNameFilter.Text.IndexOf(',') != -1)
								{tmpText += ",";}
								this.txtmenuNameFilter.Text = this.txtmenuNameFilter.Text.Remove(0, tmpText.Length);
								break;
							default:
								tmpText = "," + tmpText;
								this.txtmenuNameFilter.Text = this.txtmenuNameFilter.Text.Remove(pos - 1, tmpText.Length);
								break;
						}
					}
				}
			}
		}
		/// <summary>
		/// Toggles whole items in the line filter as ModifyName does, but pieces are only trimmed
		/// and need no wide character. The resulting text change marks the map stale.
		/// </summary>
		private void ModifyLine(string Lines)
		{
			string[] Filters = Lines.Split(',');
			string tmpText = "";
			foreach(string str in Filters)
			{
				tmpText = str.Trim();
				if (tmpText != "")
				{
					if( this.txtmenuLineFilter.Text == "" )
					{
						this.txtmenuLineFilter.Text = tmpText;
					}
					else{
						int pos = ("," + this.txtmenuLineFilter.Text + ",").IndexOf("," + tmpText + ",");
						switch(pos)
						{
							case -1:
								this.txtmenuLineFilter.Text += ("," + tmpText);
								break;
							case 0:
								if (this.txtmenuLineFilter.Text.IndexOf(',') != -1)
								{tmpText += ",";}
								this.txtmenuLineFilter.Text = this.txtmenuLineFilter.Text.Remove(0, tmpText.Length);
								break;
							default:
								tmpText = "," + tmpText;
								this.txtmenuLineFilter.Text = this.txtmenuLineFilter.Text.Remove(pos - 1, tmpText.Length);
								break;
						}
					}
				}
			}
		}		
		
		/// <summary>
		/// Toggles comment prefixes the same way; the change also marks the map stale.
		/// </summary>
		private void ModifyComments(string Comments)
		{
			string[] Filters = Comments.Split(',');
			string tmpText = "";
			foreach(string str in Filters)
			{
				tmpText = str.Trim();
				if (tmpText != "" )
				{
					if( this.txtmenuCommentLine.Text == "" )
					{
						this.txtmenuCommentLine.Text = tmpText;
					}
					else{
						int pos = ("," + this.txtmenuCommentLine.Text + ",").IndexOf("," + tmpText + ",");
						switch(pos)
						{
							case -1:
								this.txtmenuCommentLine.Text += ("," + tmpText);
								break;
							case 0:
								if (this.txtmenuCommentLine.Text.IndexOf(',') != -1)
								{tmpText += ",";}
								this.txtmenuCommentLine.Text = this.txtmenuCommentLine.Text.Remove(0, tmpText.Length);
								break;
							default:
								tmpText = "," + tmpText;
								this.txtmenuCommentLine.Text = this.txtmenuCommentLine.Text.Remove(pos - 1, tmpText.Length);
								break;
						}
					}
				}
			}
		}
		void popPunc_Click(object sender, EventArgs e)
		{
			// The popup is only shown over RichTextBox controls, and each place that opens it
			// sets PopupSource first.
			this.ModifyPunc(this.PopupSource.SelectedText);
		}
		/// <summary>
		/// Wired to MouseUp; a right click records the box and opens the popup there.
		/// </summary>
		void txtSrcText_MouseClick(object sender, MouseEventArgs e)
		{
			if (e.Button == System.Windows.Forms.MouseButtons.Right){
				this.PopupSource = this.txtSrcText;
				this.popupMenu.Show(this.txtSrcText, e.Location);
			}
		}
		
		void popName_Click(object sender, EventArgs e)
		{
			this.ModifyName(this.PopupSource.SelectedText);
		}	
		
		void txtTraText_MouseUp(object sender, MouseEventArgs e)
		{
			if (e.Button == System.Windows.Forms.MouseButtons.Right){
				this.PopupSource = this.txtTraText;
				this.popupMenu.Show(this.txtTraText, e.Location);
			}
		}
		
		/// <summary>
		/// Ctrl shortcuts on the selection in the source box.
		/// </summary>
		void rtbSrcFile_KeyUp(object sender, KeyEventArgs e)
		{
			if (e.Control)
			{
				this.ModifyFilter(this.rtbSrcFile.TextAera.SelectedText,e);
			}
		}
		/// <summary>
		/// Ctrl+N toggles names, Ctrl+P punctuation, Ctrl+H line keywords and Ctrl+M comment
		/// prefixes; any other key does nothing. It runs on key release, using the selection at
		/// that moment.
		/// </summary>
		private void ModifyFilter(string srcText, KeyEventArgs key)
		{
			if (key.Control){
				switch(key.KeyCode)
				{
					case Keys.N:
						ModifyName(srcText);
						break;
					case Keys.P:
						ModifyPunc(srcText);
						break;
					case Keys.H:
						ModifyLine(srcText);
						break;
					case Keys.M:
						ModifyComments(srcText);
						break;
				}
			}
		}
		void rtbDesFile_KeyUp(object sender, KeyEventArgs e)
		{
			if (e.Control)
			{
				this.ModifyFilter(this.rtbDesFile.TextAera.SelectedText,e);
			}
		}
		
		void rtbSrcFile_MouseUp(object sender, MouseEventArgs e)
		{
			if (e.Button == System.Windows.Forms.MouseButtons.Right){
				this.PopupSource = this.rtbSrcFile.TextAera;
				this.popupMenu.Show(this.rtbSrcFile.TextAera, e.Location);
			}
		}
		void rtbDesFile_MouseUp(object sender, MouseEventArgs e)
		{
			if (e.Button == System.Windows.Forms.MouseButtons.Right){
				this.PopupSource = this.rtbDesFile.TextAera;
				this.popupMenu.Show(this.rtbDesFile.TextAera, e.Location);
			}
		}
		void popLine_Click(object sender, EventArgs e)
		{
			this.ModifyLine(this.PopupSource.SelectedText);
		}
		/// <summary>
		/// Each box is set as the other's Child, so the link runs both ways; unchecking clears
		/// both. The wrap and navigation handlers uncheck this before moving text.
		/// </summary>
		void chkLink_CheckedChanged(object sender, EventArgs e)
		{
			//原文与译文同步滚动
			if(this.chkLink.Checked)
			{
				this.rtbSrcFile.Child = this.rtbDesFile;
				this.rtbDesFile.Child = this.rtbSrcFile;
			}
			else{
				this.rtbSrcFile.Child = null;
				this.rtbDesFile.Child = null;
			}
		}
		void popComment_Click(object sender, EventArgs e)
		{
			this.ModifyComments(this.PopupSource.SelectedText);
		}
	}
}
