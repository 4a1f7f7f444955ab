/*
 * Runs one long job behind a small modal progress window and reports how it ended through
 * DialogResult and LastErrorMessage. The caller sets exactly one of the job properties and shows
 * the form. The Shown handler picks the job and runs it on the UI thread. Each loop calls
 * Application.DoEvents between items so the Cancel button can set m_stop, which ends the loop
 * before the next item. Any exception is caught, turned into a Cancel result and kept as text, and
 * the form closes itself.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using ZenriVel.PixelEditor.Core;

namespace ZenriVel.PixelEditor
{
	public class FormCalcIntensityWait : Form
	{
		/// <summary>
		/// Set by the Cancel button or by a caught exception; the job loops check it before each
		/// item and it decides the final DialogResult.
		/// </summary>
		private bool m_stop = false;

		private IContainer components = null;
		private Label labelMessage;
		private ProgressBar progressBar1;
		private Button buttonCancel;

		public FormCalcIntensityWait()
		{
			InitializeComponent();
		}


		public SequenceClass SaveIntensitySeq { get; set; }


		public List<SeqEventCollectionBase> RecalcList { get; set; }

		public List<SequencePropPE> MigrationList { get; set; }

		public List<SequencePropPE> RemovalList { get; set; }


		public string LastErrorMessage { get; private set; }


		private void buttonCancel_Click(object sender, EventArgs e)
		{
			LastErrorMessage = "Cancelled by user";
			m_stop = true;
		}

		/// <summary>
		/// Only the first non-null property, in the order RecalcList, MigrationList, RemovalList,
		/// SaveIntensitySeq, is processed. If none is set, the form closes at once with OK.
		/// </summary>
		private void FormCalcIntensityWait_Shown(object sender, EventArgs e)
		{
			try
			{
				if (RecalcList != null)
				{
					CalcIntensity();
				}
				else if (MigrationList != null)
				{
					SEMigration();
				}
				else if (RemovalList != null)
				{
					SERemoval();
				}
				else if (SaveIntensitySeq != null)
				{
					SaveIntensity();
				}
			}
			catch (Exception ex)
			{
				m_stop = true;
				LastErrorMessage = ex.ToString();
			}
			DialogResult = (m_stop) ? DialogResult.Cancel : DialogResult.OK;
			Close();
		}

		/// <summary>
		/// The write is one blocking call that cannot be interrupted, so cancel and progress are
		/// hidden; DoEvents lets the new label text paint before the call blocks.
		/// </summary>
		private void SaveIntensity()
		{
			buttonCancel.Visible = false;
			progressBar1.Visible = false;
			labelMessage.Text = "Saving intensity file, please wait...";
			Application.DoEvents();
			SaveIntensitySeq.WriteIntensityFile();
		}

		private void CalcIntensity()
		{
			DateTime startTime = DateTime.UtcNow;

			int count, pos;
			// An empty list skips the loop, so the division below never sees a zero count.
			for (count = RecalcList.Count, pos = 0; (pos < count) && !m_stop; ++pos)
			{
				// Shows the share of items already done, e.g. pos 3 of 8 gives 300 / 8 = 37
				// percent.
				progressBar1.Value = (pos * 100) / count;
				Application.DoEvents();

				RecalcList[pos].CalculateIntensityValues();
			}

			DateTime endTime = DateTime.UtcNow;

			TimeSpan duration = endTime - startTime;
		}

		private void SEMigration()
		{
			DateTime startTime = DateTime.UtcNow;

			int count, pos;
			for (count = MigrationList.Count, pos = 0; (pos < count) && !m_stop; ++pos)
			{
				progressBar1.Value = (pos * 100) / count;
				Application.DoEvents();

				MigrationList[pos].ImportSESequence();
			}

			DateTime endTime = DateTime.UtcNow;

			TimeSpan duration = endTime - startTime;
		}

		private void SERemoval()
		{
			DateTime startTime = DateTime.UtcNow;

			int count = RemovalList.Count;

			int changeCount = 0;

			for (int pos = 0; (pos < count) && !m_stop; ++pos)
			{
				progressBar1.Value = (pos * 100) / count;
				Application.DoEvents();

				changeCount += RemovalList[pos].RemoveChannelsFromSESequence();
			}

			DateTime endTime = DateTime.UtcNow;

			TimeSpan duration = endTime - startTime;
		}

		protected override void Dispose(bool disposing)
		{
			if (disposing && (components != null))
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		private void InitializeComponent()
		{
			this.labelMessage = new Label();
			this.progressBar1 = new ProgressBar();
			this.buttonCancel = new Button();
			this.SuspendLayout();
			// 
			// labelMessage
			// 
			this.labelMessage.AutoSize = true;
			this.labelMessage.Location = new Point(44, 25);
			this.labelMessage.Name = "labelMessage";
			this.labelMessage.Size = new Size(127, 13);
			this.labelMessage.TabIndex = 0;
			this.labelMessage.Text = "In progress, please wait...";
			// 
			// progressBar1
			// 
			this.progressBar1.Location = new Point(47, 52);
			this.progressBar1.Name = "progressBar1";
			this.progressBar1.Size = new Size(195, 23);
			this.progressBar1.TabIndex = 1;
			// 
			// buttonCancel
			// 
			this.buttonCancel.Location = new Point(167, 83);
			this.buttonCancel.Name = "buttonCancel";
			this.buttonCancel.Size = new Size(75, 23);
			this.buttonCancel.TabIndex = 2;
			this.buttonCancel.Text = "Cancel";
			this.buttonCancel.UseVisualStyleBackColor = true;
			this.buttonCancel.Click += new EventHandler(this.buttonCancel_Click);
			// 
			// FormCalcIntensityWait
			// 
			this.AutoScaleDimensions = new SizeF(6F, 13F);
			this.AutoScaleMode = AutoScaleMode.Font;
			this.ClientSize = new Size(280, 127);
			this.ControlBox = false;
			this.Controls.Add(this.buttonCancel);
			this.Controls.Add(this.progressBar1);
			this.Controls.Add(this.labelMessage);
			this.Name = "FormCalcIntensityWait";
			this.ShowIcon = false;
			this.ShowInTaskbar = false;
			this.StartPosition = FormStartPosition.CenterParent;
			this.Text = "Processing";
			this.TopMost = true;
			this.Shown += new EventHandler(this.FormCalcIntensityWait_Shown);
			this.ResumeLayout(false);
			this.PerformLayout();
		}
	}
}
