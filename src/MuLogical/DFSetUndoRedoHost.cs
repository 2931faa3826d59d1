/*
 * Toolbar drop-down panel listing undo or redo step descriptions, newest at the top, so several
 * steps can be applied at once. Moving the mouse over a row selects that row and every row above
 * it, shows the count in a label and stores it. Clicking then passes that count to
 * ComDatas._oMuLogical.Undo or Redo, chosen by the type given to the constructor, and resets the
 * label and count. addItem and removeFirst keep the list in step from outside.
 */
using System;
using System.Windows.Forms;
using System.Drawing;

namespace MuLogical
{
    public class DFSetUndoRedoHost : ToolStripControlHost
    {
        public enum EnUndoRedoType
        {
            EnUndoRedoType_Undo,
            EnUndoRedoType_Redo
        }
        private EnUndoRedoType _enUndoRedoType;
        private int _iSelectedCount;
        /// <summary>
        /// The list box fills the top of the 160x300 panel, and the label sits just below it at y
        /// 207, i.e. 5 + 200 + 2.
        /// </summary>
        private ListBox _oListBox = new ListBox();
        private Label _oLabel = new Label();

        public DFSetUndoRedoHost(EnUndoRedoType enUndoRedoType)
            : base(new Panel())
        {
            _enUndoRedoType = enUndoRedoType;

            Panel panel = (Panel)this.Control;
            panel.Controls.Add(_oLabel);
            panel.Controls.Add(_oListBox);
            panel.Size = new Size(160, 300);


            _oListBox.Size = new Size(150, 200);
            _oListBox.Location = new Point(5, 5);
            _oListBox.MouseMove += new MouseEventHandler(listBox_MouseMove);
            _oListBox.Click += new EventHandler(listBox_Click);
            // MultiSimple lets MouseMove build a multi-row selection in code.
            _oListBox.SelectionMode = SelectionMode.MultiSimple;

            _oLabel.Text = "";
            _oLabel.BorderStyle = BorderStyle.FixedSingle;
            _oLabel.BackColor = Color.Aqua;
            _oLabel.Size = new Size(150, 20);
            _oLabel.Location = new Point(5, 207);
        }

        public void addItem(string sDoStr)
        {
            // Once the cap is reached, the oldest row at the bottom is dropped before inserting.
            // For example, with a cap of 3, adding D to [C,B,A] gives [D,C,B].
            if (_oListBox.Items.Count >= ComUndoRedoManager.DF_MAX_DO_COUNT)
            {
                // 最後の行を削除
                _oListBox.Items.RemoveAt(_oListBox.Items.Count - 1);
            }

            // 先頭に追加
            _oListBox.Items.Insert(0, sDoStr);
        }
        public String removeFirst()
        {
            // Takes the newest description; with an empty list, Items[0] throws.
            String data1 = (String)_oListBox.Items[0];
            _oListBox.Items.RemoveAt(0);

            return data1;
        }

        public void clear()
        {
            _oListBox.Items.Clear();
        }

        /// <summary>
        /// Uses the count stored by the last mouse move; if no row has been hit since the last
        /// reset, the count is 0.
        /// </summary>
        private void listBox_Click(object sender, EventArgs e)
        {
            try
            {
                if (_enUndoRedoType == EnUndoRedoType.EnUndoRedoType_Undo)
                {
                    ComDatas._oMuLogical.Undo(_iSelectedCount );
                }
                else if (_enUndoRedoType == EnUndoRedoType.EnUndoRedoType_Redo)
                {
                    ComDatas._oMuLogical.Redo(_iSelectedCount);
                }
                _oLabel.Text = "";
                _iSelectedCount = 0;

            }
            catch (Exception excp)
            {
                ComOperation.exception(excp);
            }
        }

        private void listBox_MouseMove(object sender, MouseEventArgs e)
        {
            try
            {
                // Finds the row under the pointer, then selects rows 0 through that row. For
                // example, hovering over the third row selects indices 0, 1 and 2, shows "3
                // Operation undo" for en-US (the Japanese text for any other culture), and stores
                // 3.
                for (int iCnt = _oListBox.Items.Count - 1; iCnt >= 0; iCnt--)
                {
                    if (_oListBox.GetItemRectangle(iCnt).Contains(e.Location))
                    {
                        _oListBox.SelectedItems.Clear();
                        for (int iCnt2 = 0; iCnt2 <= iCnt; iCnt2++)
                        {
                            _oListBox.SelectedIndices.Add(iCnt2);
                        }

                        if (_enUndoRedoType == EnUndoRedoType.EnUndoRedoType_Undo)
                        {
                            if (ComDatas._oConfManager._oOption._sCultureName == "en-US")
                            {
                                _oLabel.Text = (iCnt+1).ToString() + " Operation undo";
                            }
                            else
                            {
                                _oLabel.Text = (iCnt+1).ToString() + "操作元に戻す";
                            }
                        }
                        else if (_enUndoRedoType == EnUndoRedoType.EnUndoRedoType_Redo)
                        {
                            if (ComDatas._oConfManager._oOption._sCultureName == "en-US")
                            {
                                _oLabel.Text = (iCnt+1).ToString() + " Operation redo";
                            }
                            else
                            {
                                _oLabel.Text = (iCnt+1).ToString() + "操作やり直す";
                            }

                        }

                        // 選択数を保存
                        _iSelectedCount = iCnt + 1;
                        break;
                    }
                }
            }
            catch (Exception excp)
            {
                ComOperation.exception(excp);
            }
        }
    }
}
