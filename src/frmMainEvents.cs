/*
 * Handles the timer list and movie list grids and the timer toolbar and context actions on the
 * main form. Two RowPostPaint handlers draw extra text into the space below each row's ordinary
 * cells, reading values by fixed column index and clipping each piece so it cannot spill over its
 * neighbours. The timer actions share one pattern: take the clsE2Timer bound to the current row,
 * call the box through it or through a dialog, show the web interface response, and reload the
 * list through GetTimerList only when the call reports success. Cleanup is the one asynchronous
 * action; it is finished in a separate completion handler.
 */
#region Import
using DreamboxManagerSuite.Classes;
using DreamboxManagerSuite.Forms;
using System;
using System.Drawing;
using System.Net;
using System.Threading;
using System.Windows.Forms;
#endregion

namespace DreamboxManagerSuite
{
    public partial class frmMain
    {
        /// <summary>
        /// Draws the timer details as text below the standard cells. The row height must leave
        /// space for three lines: the header line, then location and after-event action, then time
        /// and state.
        /// </summary>
        private void dataGridViewTimerlist_RowPostPaint(object sender, DataGridViewRowPostPaintEventArgs e)
        {
            // Get the current row's bounds to draw onto
            Rectangle bounds = new Rectangle(0, e.RowBounds.Top, dataGridViewTimerlist.VisibleColumnsWidth() - dataGridViewTimerlist.HorizontalScrollingOffset, e.RowBounds.Height);

            // Font style to use
            Font font = null;
            // Both fonts start as null so the finally block can tell which ones were created; they
            // are only made once all six cell values are known to be present.
            Font headerfont = null;
            // Mono leaves the inherited row font and text colours unset in this event.
            if (e.InheritedRowStyle.Font == null) e.InheritedRowStyle.Font = dataGridViewTimerlist.Font;
            // Without these defaults the brushes below would be built from empty colours.
            if (e.InheritedRowStyle.ForeColor.IsEmpty) e.InheritedRowStyle.ForeColor = dataGridViewTimerlist.DefaultCellStyle.ForeColor;
            if (e.InheritedRowStyle.SelectionForeColor.IsEmpty) e.InheritedRowStyle.SelectionForeColor = dataGridViewTimerlist.DefaultCellStyle.SelectionForeColor;
            // Brush to use for drawing
            SolidBrush brush = null;
            // The brush and fonts are released in finally, so an exception while drawing still
            // disposes them.
            try
            {
                // Determine brush color to use based on currently selected state (e.g. selected, default)
                if ((e.State & DataGridViewElementStates.Selected) == DataGridViewElementStates.Selected)
                {
                    // Selected rows use the selection colour so the text stays readable on the
                    // highlight background.
                    brush = new SolidBrush(e.InheritedRowStyle.SelectionForeColor);
                }
                else
                {
                    brush = new SolidBrush(e.InheritedRowStyle.ForeColor);
                }

                // Columns 1 to 6 are read by position, so these indexes must match the column
                // order of the bound grid.
                object objName = dataGridViewTimerlist.Rows[e.RowIndex].Cells[1].Value;
                object objDescription = dataGridViewTimerlist.Rows[e.RowIndex].Cells[2].Value;
                object objTime = dataGridViewTimerlist.Rows[e.RowIndex].Cells[3].Value;
                object objState = dataGridViewTimerlist.Rows[e.RowIndex].Cells[4].Value;
                object objLocation = dataGridViewTimerlist.Rows[e.RowIndex].Cells[5].Value;
                object objAfterEvent = dataGridViewTimerlist.Rows[e.RowIndex].Cells[6].Value;

                // If any of the six values is null, no detail text is drawn, and only the focus
                // rectangle below can still appear.
                if ((objName != null) && (objDescription != null) && (objTime != null) && (objState != null) && (objLocation != null) && (objAfterEvent != null))
                {
                    // Retrieve attributes of the current row lists value
                    var lName = objName.ToString();
                    var lDescription = objDescription.ToString();
                    var lTime = objTime.ToString();
                    // The description is appended only when present. For example, "News" with
                    // "Weather" gives "News:Weather", and with an empty description gives "News".
                    var lHeader = string.Format("{0}{1}", lName, (lDescription.Length > 0) ? string.Format(":{0}", lDescription) : "");
                    var lState = objState.ToString();
                    var lLocation = objLocation.ToString();
                    var lAfterEvent = objAfterEvent.ToString();

                    // lYoffset pulls every line up by 3 px into the space above the bottom
                    // padding.
                    var lYoffset = 3;

                    // Define formatting
                    font = new Font(this.Font.Name, 8, FontStyle.Regular);
                    headerfont = new Font(this.Font.Name, 9, FontStyle.Regular);

                    Rectangle myBounds = bounds;
                    // Moving left by the scroll offset and widening by the same amount keeps the
                    // right edge fixed while the text scrolls with the columns.
                    myBounds.X -= dataGridViewTimerlist.HorizontalScrollingOffset;
                    myBounds.Width += dataGridViewTimerlist.HorizontalScrollingOffset;

                    // The header starts 3 px above the bottom padding. For example, a row at top
                    // 100, height 90 and bottom padding 60 gives Y = 100 + 90 - 60 - 3 = 127.
                    myBounds.Y = myBounds.Y + (bounds.Height - e.InheritedRowStyle.Padding.Bottom - lYoffset);
                    // One pixel more than the header font height leaves room for the text without
                    // taking space from the next line.
                    myBounds.Height = headerfont.Height + 1;

                    RectangleF cstBounds = myBounds;
                    // Subtracting the negative X adds it to the width, so the clip runs from x 0
                    // to the same right edge as the text rectangle.
                    cstBounds.Width = cstBounds.Width - -cstBounds.X;
                    cstBounds.X = 0;

                    // The original clip is kept so it can be restored after the last of the five
                    // pieces has been drawn.
                    RectangleF clip = e.Graphics.ClipBounds;
                    e.Graphics.SetClip(cstBounds);
                    e.Graphics.DrawString(lHeader, headerfont, brush, myBounds);

                    // The measuring box is the visible width by one line of the row's inherited
                    // font, so long text is measured as if it were wrapped to that width.
                    var mySize = new SizeF((bounds.Width - dataGridViewTimerlist.HorizontalScrollingOffset), e.InheritedRowStyle.Font.Height);
                    var mySize2 = e.Graphics.MeasureString(lAfterEvent, e.InheritedRowStyle.Font, mySize);

                    // In the second line, location is on the left and the after-event action is on
                    // the right.
                    Rectangle myBounds2 = bounds;
                    // Right-aligns the after-event action, using its measured width from the edge
                    // of the visible columns.
                    myBounds2.X = bounds.Width - dataGridViewTimerlist.HorizontalScrollingOffset - Convert.ToInt32(mySize2.Width);
                    myBounds2.Width = Convert.ToInt32(mySize2.Width);
                    // The second line sits the header height plus 3 px below the header's top.
                    myBounds2.Y = myBounds2.Y + (bounds.Height - e.InheritedRowStyle.Padding.Bottom + myBounds.Height + 3 - lYoffset);
                    myBounds2.Height = font.Height;

                    RectangleF cstBounds2 = myBounds2;
                    cstBounds2.Width = cstBounds2.Width - -cstBounds2.X;
                    cstBounds2.X = 0;

                    e.Graphics.SetClip(cstBounds2);
                    // The action is drawn in the 8-point font although it was measured in the row
                    // font.
                    e.Graphics.DrawString(lAfterEvent, font, brush, myBounds2);

                    Rectangle myBounds3 = bounds;
                    myBounds3.X -= dataGridViewTimerlist.HorizontalScrollingOffset;
                    // Location text stops 10 px before the after-event action, so the two do not
                    // overlap.
                    myBounds3.Width = myBounds2.Left - 10;
                    myBounds3.Y = myBounds3.Y + (bounds.Height - e.InheritedRowStyle.Padding.Bottom + myBounds.Height + 3 - lYoffset);
                    myBounds3.Height = font.Height;
                    RectangleF cstBounds3 = myBounds3;
                    cstBounds3.Width = cstBounds3.Width - -cstBounds3.X;
                    cstBounds3.X = 0;

                    e.Graphics.SetClip(cstBounds3);
                    e.Graphics.DrawString(lLocation, font, brush, myBounds3);

                    // The state is measured the same way as the action so it can be right-aligned
                    // on the third line.
                    var mySize3 = e.Graphics.MeasureString(lState, e.InheritedRowStyle.Font, mySize);

                    Rectangle myBounds4 = bounds;
                    myBounds4.X = bounds.Width - dataGridViewTimerlist.HorizontalScrollingOffset - Convert.ToInt32(mySize3.Width);
                    // The state rectangle runs past the visible edge; the clip built from it stops
                    // the text from spilling.
                    myBounds4.Width = myBounds4.Width + dataGridViewTimerlist.HorizontalScrollingOffset;
                    // The third line sits below the header and the location line, with a 6 px gap
                    // in total.
                    myBounds4.Y = myBounds4.Y + (bounds.Height - e.InheritedRowStyle.Padding.Bottom + myBounds.Height + myBounds2.Height + 6 - lYoffset);
                    myBounds4.Height = font.Height;

                    RectangleF cstBounds4 = myBounds4;
                    cstBounds4.Width = cstBounds4.Width - -cstBounds4.X;
                    cstBounds4.X = 0;

                    e.Graphics.SetClip(cstBounds4);
                    e.Graphics.DrawString(lState, font, brush, myBounds4);

                    Rectangle myBounds5 = bounds;
                    myBounds5.X -= dataGridViewTimerlist.HorizontalScrollingOffset;
                    // Time ends 10 px before the right-aligned state.
                    myBounds5.Width = myBounds4.Left - 10;
                    myBounds5.Y = myBounds5.Y + (bounds.Height - e.InheritedRowStyle.Padding.Bottom + myBounds.Height + myBounds2.Height + 6 - lYoffset);
                    myBounds5.Height = font.Height;
                    RectangleF cstBounds5 = myBounds5;
                    cstBounds5.Width = cstBounds5.Width - -cstBounds5.X;
                    cstBounds5.X = 0;

                    e.Graphics.SetClip(cstBounds5);
                    e.Graphics.DrawString(lTime, font, brush, myBounds5);
                    // Restores the clip saved before drawing, so later painting of the grid is not
                    // limited to the last text box.
                    e.Graphics.SetClip(clip);
                }
            }
            finally
            {
                // Dispose of our brush
                if (brush != null)
                    brush.Dispose();

                // Dispose of our fonts
                if (font != null)
                    font.Dispose();
                if (headerfont != null)
                    headerfont.Dispose();
            }

            // Draw the selection border to show which row is selected
            if (dataGridViewTimerlist.CurrentCellAddress.Y == e.RowIndex)
            {
                // Drawn whether or not the detail text was painted, using the full row bounds.
                e.DrawFocus(bounds, true);
            }
        }

        private void toolStripButtonTimerlist_Click(object sender, EventArgs e)
        {
            // ActivePanel is set before setPanelControls is called.
            this.ActivePanel = SuitePanel.Timer;
            setPanelControls();
        }

        private void toolStripButtonRefreshTimerlist_Click(object sender, EventArgs e)
        {
            // Reloads the timer list from the box.
            GetTimerList();
        }

        private void toolStripButtonTimerDelete_Click(object sender, EventArgs e)
        {
            // With no current cell there is no bound timer to act on, so the button does nothing.
            if (dataGridViewTimerlist.CurrentCell != null)
            {
                // The rows are bound to clsE2Timer objects, so the bound item is the timer itself.
                var currentRow = (clsE2Timer)dataGridViewTimerlist.CurrentRow.DataBoundItem;

                var result = MessageBox.Show(string.Format(clsLanguage.GetString("Do you really want to delete the timer\n{0}?"), currentRow.Name), "DreamboxManagerSuite", MessageBoxButtons.YesNo, MessageBoxIcon.Question);
                if (result == DialogResult.Yes)
                {
                    // The wait cursor covers only the synchronous RemoveTimer call.
                    SetCursorInContainer(splitContainerTimerlist.Panel1, Cursors.WaitCursor);
                    var boolFinished = currentRow.RemoveTimer(this.cProfile);
                    SetCursorInContainer(splitContainerTimerlist.Panel1, Cursors.Default);

                    // The icon shows whether RemoveTimer reported success; the text is the web
                    // interface response kept on the timer object.
                    MessageBox.Show(string.Format("{0}\n{1}", clsLanguage.GetString("Webinterface response:"), currentRow.GetTimerAddResultString), "DreamboxManagerSuite", MessageBoxButtons.OK, (boolFinished == true) ? MessageBoxIcon.Information : MessageBoxIcon.Warning);
                    if (boolFinished)
                        GetTimerList();
                }
            }
        }

        /// <summary>
        /// Opens the timer dialog for a new timer.
        /// </summary>
        private void toolStripButtonTimerAdd_Click(object sender, EventArgs e)
        {
            var f = new frmAddTimer(this.cProfile);
            f.ShowDialog();
            // The list is reloaded only when the dialog reports a successful save, so cancelling
            // leaves the grid unchanged.
            if(f.SavedSuccessfully)
                GetTimerList();
        }

        private void toolStripButtonTimerEdit_Click(object sender, EventArgs e)
        {
            if (dataGridViewTimerlist.CurrentCell != null)
            {
                var currentRow = (clsE2Timer)dataGridViewTimerlist.CurrentRow.DataBoundItem;

                // Passing the current timer opens the same dialog in edit mode for that entry.
                var f = new frmAddTimer(this.cProfile, currentRow);
                f.ShowDialog();
                if(f.SavedSuccessfully)
                    GetTimerList();
            }
        }

        private void toolStripButtonTimerCleanup_Click(object sender, EventArgs e)
        {
            // The wait cursor stays until WebClient_CleanupTimerlist_Complete restores it, on
            // success and on error.
            SetCursorInContainer(splitContainerTimerlist.Panel1, Cursors.WaitCursor);
            var webClient = new clsWebDreamboxClient(this.cProfile, "/web/timercleanup?cleanup=1");
            // The handler is attached before the download starts so the completion cannot be
            // missed.
            webClient.DownloadStringCompleted += WebClient_CleanupTimerlist_Complete;
            webClient.DownloadStringAsync();
        }

        /// <summary>
        /// Completion handler for the cleanup request started by toolStripButtonTimerCleanup_Click.
        /// </summary>
        private void WebClient_CleanupTimerlist_Complete(object sender, DownloadStringCompletedEventArgs e)
        {
            SetCursorInContainer(splitContainerTimerlist.Panel1, Cursors.Default);
            if (e.Error == null)
            {
                // The reply is parsed into a state flag and a text; the list is reloaded only when
                // the state is true.
                var result = new clsE2SimpleXMLResult(e.Result);
                MessageBox.Show(string.Format("{0}\n\n{1}", clsLanguage.GetString("Webinterface response:"), result.StateText), "DreamboxManagerSuite", MessageBoxButtons.OK, MessageBoxIcon.Information);
                if (result.State == true)
                    GetTimerList();
            }
            else
            {
                // On a transport error only the exception message is shown and the list is left as
                // it is.
                MessageBox.Show(e.Error.Message);
            }
        }

        private void dataGridViewTimerlist_CurrentCellChanged(object sender, EventArgs e)
        {
            if (dataGridViewTimerlist.CurrentCell != null)
            {
                var currentRow = (clsE2Timer)dataGridViewTimerlist.CurrentRow.DataBoundItem;
                // The icon and text show the action the button will perform: a disabled timer
                // offers Enable and an active one offers Disable.
                this.disableTimerToolStripMenuItem.Image = this.toolStripButtonTimerDisable.Image = (currentRow.Disabled == true) ? Properties.Resources.TimeEnable : Properties.Resources.TimeDisable;
                this.disableTimerToolStripMenuItem.Text = this.toolStripButtonTimerDisable.ToolTipText = (currentRow.Disabled == true) ? clsLanguage.GetString("Enable timer") : clsLanguage.GetString("Disable timer");
            }
        }

        private void toolStripButtonTimerDisable_Click(object sender, EventArgs e)
        {
            if (dataGridViewTimerlist.CurrentCell != null)
            {
                // Updating the menu item and the toolbar button together keeps both controls in
                // step.
                var currentRow = (clsE2Timer)dataGridViewTimerlist.CurrentRow.DataBoundItem;
                // The flag is flipped on the local object before sending, and flipped back if the
                // change fails.
                currentRow.Disabled = !currentRow.Disabled;
                // The service and the begin and end times are passed unchanged, so only the
                // disabled flag differs from the stored timer.
                var boolFinished = currentRow.ChangeTimer(this.cProfile, currentRow.ServiceReference, currentRow.TimeBegin, currentRow.TimeEnd);

                MessageBox.Show(string.Format("{0}\n\n{1}", clsLanguage.GetString("Webinterface response:"), currentRow.GetTimerAddResultString), "DreamboxManagerSuite", MessageBoxButtons.OK, (boolFinished == true) ? MessageBoxIcon.Information : MessageBoxIcon.Warning);
                // On success the list is reloaded from the box; on failure the local flag is
                // restored to match the box.
                if (boolFinished)
                    GetTimerList();
                else
                    currentRow.Disabled = !currentRow.Disabled;
            }
        }

        /// <summary>
        /// Handles a right-click on a row, which moves the selection to that row before opening the
        /// context menu.
        /// </summary>
        private void dataGridViewTimerlist_MouseUp(object sender, MouseEventArgs e)
        {
            // The RowCount check keeps the handler from acting on an empty grid.
            if ((dataGridViewTimerlist.RowCount > 0) && (e.Button == MouseButtons.Right))
            {
                DataGridView.HitTestInfo hti = dataGridViewTimerlist.HitTest(e.X, e.Y);
                // A click outside any row gives -1, and no menu is shown.
                if (hti.RowIndex != -1)
                {
                    dataGridViewTimerlist.CurrentCell.Selected = false;
                    dataGridViewTimerlist.Rows[hti.RowIndex].Cells[0].Selected = true;
                    // Making the clicked row current raises CurrentCellChanged, which updates the
                    // enable/disable item before the menu opens.
                    dataGridViewTimerlist.CurrentCell = dataGridViewTimerlist.SelectedCells[0];
                    contextMenuStripTimerlist.Show(dataGridViewTimerlist, new Point(e.X, e.Y));
                }
            }
        }

        /// <summary>
        /// Draws the movie description and extended description under the standard cells and
        /// resizes the row to fit the text.
        /// </summary>
        private void dataGridViewMovielist_RowPostPaint(object sender, DataGridViewRowPostPaintEventArgs e)
        {
            // Get the current row's bounds to draw onto
            Rectangle bounds = new Rectangle(0, e.RowBounds.Top, dataGridViewMovielist.VisibleColumnsWidth() - dataGridViewMovielist.HorizontalScrollingOffset, e.RowBounds.Height);

            // Font style to use
            Font font = null;
            // Brush to use for drawing
            SolidBrush brush = null;
            // brush draws the text; brush2 holds the default colour so both can be released in
            // finally.
            SolidBrush brush2 = null;
            // Mono leaves the inherited selection colour unset in this event.
            if (e.InheritedRowStyle.SelectionForeColor.IsEmpty) e.InheritedRowStyle.SelectionForeColor = dataGridViewMovielist.DefaultCellStyle.SelectionForeColor;
            try
            {
                // Determine brush color to use based on currently selected state (e.g. selected, default)
                if ((e.State & DataGridViewElementStates.Selected) == DataGridViewElementStates.Selected)
                {
                    // When the row is selected, both variables refer to the same brush.
                    brush2 = new SolidBrush(e.InheritedRowStyle.SelectionForeColor);
                    brush = brush2;
                }
                else
                {
                    brush2 = new SolidBrush(e.InheritedRowStyle.ForeColor);
                    // Unselected rows draw their description in blue.
                    brush = new SolidBrush(Color.Blue);
                }

                // Columns 4 and 5 are read by position and must match the bound column order.
                object objDescription = dataGridViewMovielist.Rows[e.RowIndex].Cells[4].Value;
                object objDescriptionExt = dataGridViewMovielist.Rows[e.RowIndex].Cells[5].Value;

                if ((objDescription != null) && (objDescriptionExt != null))
                {
                    var lDescription = objDescription.ToString();
                    var lDescriptionExt = objDescriptionExt.ToString();
                    // For example, "A" and "B" give "A\n\nB". An empty description gives only "B",
                    // and an empty extended description gives "A\n\n".
                    var lDescriptions = string.Format("{0}{1}", (lDescription.Length > 0) ? string.Format("{0}\n\n", lDescription) : "", (lDescriptionExt.Length > 0) ? lDescriptionExt : "");

                    // Define formatting
                    font = new Font(this.Font.Name, 9, FontStyle.Regular);

                    Rectangle myBounds = bounds;
                    // The text is inset 50 px on the left. The width change puts the right edge 50
                    // px before the visible edge.
                    myBounds.X -= dataGridViewMovielist.HorizontalScrollingOffset - 50;
                    myBounds.Width += dataGridViewMovielist.HorizontalScrollingOffset - 100;
                    // The text starts 10 px below where the bottom padding begins.
                    myBounds.Y = myBounds.Y + (bounds.Height - e.InheritedRowStyle.Padding.Bottom + 10);
                    // The height becomes the bottom padding height.
                    myBounds.Height = myBounds.Height - (bounds.Height - e.InheritedRowStyle.Padding.Bottom);
                    // Integer division rounds the height down to whole lines. For example, a
                    // padding of 100 with a font height of 15 gives 6 lines, or 90 px.
                    myBounds.Height = myBounds.Height / font.Height * font.Height;

                    RectangleF cstBounds = myBounds;
                    // As in the timer grid, the clip runs from x 0 to the right edge of the text
                    // rectangle.
                    cstBounds.Width = cstBounds.Width - -cstBounds.X;
                    cstBounds.X = 0;

                    RectangleF clip = e.Graphics.ClipBounds;
                    e.Graphics.SetClip(cstBounds);
                    e.Graphics.DrawString(lDescriptions, font, brush, myBounds);

                    var mySize = new SizeF(myBounds.Width, myBounds.Height);
                    var mySize2 = e.Graphics.MeasureString(lDescriptions, font, mySize);
                    // The measured text height plus 40 px becomes the row height.
                    dataGridViewMovielist.Rows[e.RowIndex].Height = (int)mySize2.Height + 40;
                    e.Graphics.SetClip(clip);
                }
            }
            finally
            {
                // Dispose of our brush
                if (brush != null)
                    brush.Dispose();
                // The selected case stores the same brush in both variables, so this releases the
                // same object a second time.
                if (brush2 != null)
                    brush2.Dispose();

                // Dispose of our font
                if (font != null)
                    font.Dispose();
            }

            // Draw the selection border to show which row is selected
            if (dataGridViewMovielist.CurrentCellAddress.Y == e.RowIndex)
            {
                // Drawn whether or not the description was painted.
                e.DrawFocus(bounds, true);
            }
        }
    }
}
