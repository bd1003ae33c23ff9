/*
 * Lists the conflicts that block saving, with each message placed under its source's title in an
 * owner-drawn list, and tints newly added lines red for a short time. AddError compares each
 * SaveError against the copy kept for the same title, inserts new messages and deletes vanished
 * ones. Each inserted line is also recorded in new_errors, which OnDrawItem reads to choose its
 * background. A one-shot timer then clears those records on the UI thread, hides the control if
 * the list is empty and repaints it.
 */
using System;
using System.Windows.Forms;
using System.Drawing;
using System.Collections.Generic;
using System.Threading;

namespace PelleVo
{
    public class ErrorDialog : System.Windows.Forms.UserControl
    {
        private System.ComponentModel.IContainer components;

        private System.Windows.Forms.Label error_message;
        private System.Windows.Forms.ListBox error_listbox;

        System.Threading.Timer update_timer;

        /// <summary>
        /// Index and text of each line inserted since the last cleanup; OnDrawItem tints the lines
        /// matched here.
        /// </summary>
        List<ErrorPosition> new_errors;
        /// <summary>
        /// Last SaveError accepted for each title; the next AddError call for that title compares
        /// against it.
        /// </summary>
        Dictionary<string, SaveError> current_errors;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            // The cleanup timer stops too, so it cannot fire on the disposed dialog.
            if (disposing)
            {
                update_timer.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.error_message = new System.Windows.Forms.Label();
            this.error_listbox = new System.Windows.Forms.ListBox();
            this.SuspendLayout();
            // 
            // error_message
            // 
            this.error_message.AutoSize = true;
            this.error_message.Location = new System.Drawing.Point(-3, 0);
            this.error_message.Name = "error_message";
            this.error_message.Size = new System.Drawing.Size(270, 13);
            this.error_message.TabIndex = 1;
            this.error_message.Text = "The following conflicts must be corrected before saving:";
            // 
            // error_listbox
            // 
            this.error_listbox.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.error_listbox.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
            this.error_listbox.FormattingEnabled = true;
            this.error_listbox.HorizontalScrollbar = true;
            this.error_listbox.Location = new System.Drawing.Point(0, 16);
            this.error_listbox.Name = "error_listbox";
            this.error_listbox.Size = new System.Drawing.Size(381, 56);
            this.error_listbox.TabIndex = 4;
            this.error_listbox.DrawItem += new System.Windows.Forms.DrawItemEventHandler(this.OnDrawItem);
            // 
            // ErrorDialog
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.error_listbox);
            this.Controls.Add(this.error_message);
            this.Name = "ErrorDialog";
            this.Size = new System.Drawing.Size(381, 74);
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        public ErrorDialog()
        {
            InitializeComponent();
            current_errors = new Dictionary<string, SaveError> ();
            new_errors = new List<ErrorPosition>();
            // The timer starts disarmed, since the dialog has no window handle yet to run the
            // cleanup on; it runs only when AddError schedules it. The main window hides the
            // still-empty list itself.
            update_timer = new System.Threading.Timer(OnErrorDialogCleanup, null, Timeout.Infinite, Timeout.Infinite);
        }

        private void OnDrawItem(object sender, DrawItemEventArgs e)
        {
            SolidBrush brush = new SolidBrush (Color.White);
            error_listbox.DrawMode =  DrawMode.OwnerDrawFixed;
            e.DrawBackground();
            // The item's text and its index together form the key looked up in new_errors.
            string str = error_listbox.Items [e.Index] as string;

            if (new_errors.Contains(new ErrorPosition(e.Index, str))) {
                brush.Color = Color.FromArgb(255, 127, 127);
            }
            e.Graphics.FillRectangle(brush, e.Bounds);
            brush.Dispose();
            e.Graphics.DrawString(error_listbox.Items [e.Index].ToString(), e.Font, Brushes.Black, e.Bounds, StringFormat.GenericDefault);
            e.DrawFocusRectangle();
        }

        /// <summary>
        /// Timer callback; it runs on a thread-pool thread, so it re-invokes itself on the UI
        /// thread before touching the list.
        /// </summary>
        private void OnErrorDialogCleanup(Object state)
        {
            if (this.InvokeRequired) {
                this.Invoke(new TimerCallback (OnErrorDialogCleanup), new object[] {null});
                return;
            }
            new_errors.Clear ();
            if (error_listbox.Items.Count == 0) {
                Visible = false;
            }
            this.Refresh();
        }

        /// <summary>
        /// Returns how many messages the SaveError carries, so zero means its title was taken out
        /// of the list.
        /// </summary>
        public int AddError(SaveError save_error)
        {
            bool removed_errors = false;
            List<string> errors = save_error.GetErrors ();
            if (!error_listbox.Items.Contains (save_error.Title)) {
                error_listbox.Items.Add (save_error.Title);
            }

            int error_position = error_listbox.Items.IndexOf (save_error.Title);
            int i = 0;
            foreach (string s in errors) {
                if (!current_errors.ContainsKey(save_error.Title) || !current_errors[save_error.Title].GetErrors().Contains(s)) {
                    // A message's slot follows its order in the SaveError: with the title at index
                    // 2, the first message (i = 0) goes to 3 and the second to 4.
                    int position = error_position + i + 1;
                    error_listbox.Items.Insert (position, s);
                    ErrorPosition error_pos = new ErrorPosition(position, s);
                    if (!new_errors.Contains(error_pos))
                    {
                        new_errors.Add (error_pos);
                    }
                }
                i += 1;
            }

            if (current_errors.ContainsKey(save_error.Title)) {
                // Remove any errors no longer present, from below this title's heading, as
                // another title may list the same message.
                foreach (string s in current_errors[save_error.Title].GetErrors()) {
                    if (!errors.Contains(s)) {
                        int position = error_position + 1;
                        while (!s.Equals(error_listbox.Items[position])) {
                            position += 1;
                        }
                        error_listbox.Items.RemoveAt(position);
                        removed_errors = true;
                    }
                }
            }

            // A SaveError with no messages removes its title heading as well.
            if (errors.Count == 0) {
                error_listbox.Items.Remove (save_error.Title);
                removed_errors = true;
            }

            if (error_listbox.Items.Count == 0) {
                Visible = false;
            }
            if (removed_errors) {
                this.Refresh();
            }
            // Stored only after the comparison above, so the next call compares against this set.
            current_errors [save_error.Title] = save_error;

            // Each call moves the cleanup to 1.5 s after the latest call, so rapid updates keep
            // their highlights until calls stop.
            update_timer.Change (1500, Timeout.Infinite);
            return errors.Count;
        }
    }
}
