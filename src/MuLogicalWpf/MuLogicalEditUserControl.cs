/*
 * Implements the shared note-editing view: it draws a piano keyboard strip, a measure header with
 * beat and measure lines, and note rectangles, and it handles mouse and keyboard editing of the
 * selected notes. Painting turns ticks and note numbers into canvas pixels through
 * getXPositionFromTime and the vertical scroll value. Each drawn rectangle is recorded in
 * _oDFDataMap and _oNoteRectList, so later hit tests can map a rectangle back to its note. A mouse
 * gesture runs down, then move (kept going by _oMoveTimer while the pointer is outside the
 * canvas), then up; the click-point, selection-area and move-offset fields carry state between
 * those calls and are reset at mouse up. Each data edit is sent to ComDatas.Do as a do/undo pair
 * of delegate parameter arrays, with replacement copies rather than changes to the selected
 * events.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using System.Windows.Input;
using System.Windows.Media;
using System.Windows.Media.Imaging;
using System.Windows.Shapes;
using System.Windows.Threading;
using System.Xml.Linq;
using Microsoft.VisualBasic;
using MuLogical;
using MuLogicalMid;

namespace MuLogicalWpf
{
    /// <summary>
    /// コントローラレーンのペン描画の線種(直線、曲線1、曲線2)
    /// WPFのクラスに入れ子にすると、これを持つ設定クラスがMonoで読めないため名前空間に置く
    /// </summary>
    public enum EnEffectLineType
    {
        EnEffectLineType_Line,
        EnEffectLineType_Curve1,
        EnEffectLineType_Curve2,
    }

    /// <summary>
    /// Abstract base for the note canvases. It uses members inherited from MuLogicalUserControl,
    /// such as _oScrollBarH, _oScrollBarV, _oDawFile, _dTimeBaseWidth, _dKeyHeight, _oCanvas and
    /// _oParent. Derived classes must implement paintNoteCanvas, which the drag handlers call after
    /// every change so the rubber band or the moved outlines follow the pointer.
    /// </summary>
    public abstract class MuLogicalEditUserControl : MuLogicalUserControl
    {
        /// <summary>
        /// In Cur mode a press selects, drags or resizes notes. In Pen mode mouse down adds a
        /// one-unit note at the click, mouse move only shows the pen cursor, and mouse up only ends
        /// the preview sound and releases capture.
        /// </summary>
        public enum EnEditMode
        {
            EnEditMode_Cur,
            EnEditMode_Pen,
        }

        /// <summary>
        /// None means no rubber-band selection is in progress. KeyPart limits the area to the
        /// dragged rows of keys. KeyAll spans the full canvas height, so every key between the two
        /// times is included. Only a drawn KeyAll area enables the time insert and delete items.
        /// </summary>
        protected enum EnSelectAreaType
        {
            EnSelectAreaType_None,
            EnSelectAreaType_KeyPart,
            EnSelectAreaType_KeyAll,
        }

        /// <summary>
        /// Serves two purposes: the direction the auto-scroll timer moves the view, and which edge
        /// of a note is being resized. Left and Right are used for both. Top and Bottom are only
        /// scroll directions. None (-1) means a whole-note move rather than an edge resize.
        /// </summary>
        protected enum EnMoveDirection
        {
            EnMoveDirection_None = -1,
            EnMoveDirection_Left,
            EnMoveDirection_Right,
            EnMoveDirection_Top,
            EnMoveDirection_Bottom,
        }

        /// <summary>
        /// Checked first in mouse down, move and up. Pen mode returns early from each of them
        /// before any selection logic runs.
        /// </summary>
        public EnEditMode _enEditMode = EnEditMode.EnEditMode_Cur;

        /// <summary>
        /// Besides mapping notes to rectangles, this map holds the moving-note list. An empty list
        /// tells mouse move to build it and tells mouse up that no note drag happened.
        /// </summary>
        protected DFDataMap _oDFDataMap = new DFDataMap();        // data maps
        /// <summary>
        /// Filled by paintNote in drawing order. Hit tests walk it from the end, so when rectangles
        /// overlap the one painted last, which lies on top, is chosen.
        /// </summary>
        protected List<Label> _oNoteRectList = new List<Label>(); // note states
        protected List<Label> _oMeasureKeyList = new List<Label>(); // for measure line
        /// <summary>
        /// The four click fields use -1 as "unset". A Shift-click fills the Last pair only while it
        /// is still -1, so the first click stays as the anchor and mouse up can select the span
        /// between the anchor and the latest click.
        /// </summary>
        protected long _lLastClickTime = -1;                      // the last clicked time.
        protected long _lClickTime = -1;                          // clicked time.
        protected double _dLastClickNote = -1;                    // the last clicked note.
        protected double _dClickNote = -1;                        // clicked note.
        /// <summary>
        /// A single rectangle reused across repaints. Mouse down removes it from the canvas, and
        /// paintMoveNote adds it back whenever the area has a positive size.
        /// </summary>
        protected Rectangle _oSelectAreaRect = new Rectangle();   // rectangle of selecting area.
        protected Label _oClickNoteRect;                          // note rectangle which is clicked
        protected MidChannelData _oMidClickChannelData;           // note object which is clicked
        /// <summary>
        /// Updated on every drag event, so each move applies only the distance since the previous
        /// event and not the distance since the press.
        /// </summary>
        protected Point _oLastCanvasNotePoint;                    // the last clicked point
        protected Point _oClickCanvasNotePoint;                   // clicked point
        /// <summary>
        /// Left and Right hold x pixels and Top and Bottom hold y pixels of the selection area in
        /// canvas coordinates. The Thickness serves only as a holder for four values, not as a
        /// border width.
        /// </summary>
        protected Thickness _oSelectAreaThick;                    // view thickness of selecting group
        protected EnSelectAreaType _enSelectAreaType = EnSelectAreaType.EnSelectAreaType_None; // enum state of selecting group

        /// <summary>
        /// Set only when paintMoveNote actually draws a KeyAll area. setCopyCutEnabled reads it to
        /// enable or disable the time insert and delete items.
        /// </summary>
        protected bool _isSelectAreaAdd = false;                  // selected group is added
        /// <summary>
        /// Pixel offsets of the current drag, summed over all move events and timer ticks. Left and
        /// Right differ when only one edge is dragged. Mouse up adds them to each note's original
        /// position and then resets all three to zero.
        /// </summary>
        protected double _dNoteMoveLeft = 0;                      // diff of note move left
        protected double _dNoteMoveRight = 0;                     // diff of note move right
        protected double _dNoteMoveY = 0;                         // diff of note move y
        /// <summary>
        /// Decided on the first drag event of a gesture: true only when Ctrl is held and no edge
        /// resize is active. It selects the copy label and flags at mouse up.
        /// </summary>
        protected bool _isMoveNoteCopy = false;                   // type convert from note move to note copy
        /// <summary>
        /// Created the first time the pointer leaves the canvas during a drag, restarted on further
        /// moves outside, and stopped and set to null when the pointer returns inside or the button
        /// is released.
        /// </summary>
        protected DispatcherTimer _oMoveTimer = null;             // select mode timer of moving scrollbar
        private EnMoveDirection _enMoveTimerDirect = EnMoveDirection.EnMoveDirection_Left; // enum type of moving scrollbar

        /// <summary>
        /// Set while hovering in the detail view. Left or Right means the pointer is over that end
        /// of a note. While not None, drags, timer scrolls and the Left/Right keys change only that
        /// edge of the selected notes.
        /// </summary>
        private EnMoveDirection _enSizeWECursorDirect = EnMoveDirection.EnMoveDirection_None; // cursor's enum type
        /// <summary>
        /// Holds the note sounded by an Up/Down pitch change, so canvasKeyUp can send its note-off.
        /// </summary>
        protected MidChannelData _oMidKeyDownChannelData = null;  // key press note data
        /// <summary>
        /// The four icon sources are loaded once in the constructor. The Image objects below show
        /// them at 16 by 16 as menu item icons.
        /// </summary>
        protected ImageSource _oImageSourceCut = null;            // header picture of cut
        protected ImageSource _oImageSourceCopy = null;           // header picture of copy
        protected ImageSource _oImageSourcePaste = null;          // header picture of paste
        protected ImageSource _oImageSourceDelete = null;         // header picture of delete
        protected Image _oNoteImageCut = new Image();             // header object of cut
        protected Image _oNoteImageCopy = new Image();            // header object of copy
        protected Image _oNoteImagePaste = new Image();           // header object of paste
        protected Image _oNoteImageDelete = new Image();          // header object of delete

        /// <summary>
        /// Created by makeNoteMenuItem. The edit, octave and tai items stay null unless it was
        /// called with isDetail true, which is why setCopyCutEnabled checks those items for null
        /// before setting them.
        /// </summary>
        protected MenuItem _oNoteTimeInsItem = null;              // menu item of inserting selecting time
        protected MenuItem _oNoteTimeDelItem = null;              // menu item of deleting selecting time
        protected MenuItem _oNoteCutMenuItem = null;              // menu item of cut
        protected MenuItem _oNoteCopyMenuItem = null;             // menu item of copy
        protected MenuItem _oNotePasteMenuItem = null;            // menu item of paste
        protected MenuItem _oNotePasteOptMenuItem = null;         // menu item of paste option
        protected MenuItem _oNoteDeleteMenuItem = null;           // menu item of delete
        protected MenuItem _oNoteOctUpMoveMenuItem = null;        // menu item of moving up an octave
        protected MenuItem _oNoteOctDownMoveMenuItem = null;      // menu item of moving down an octave
        protected MenuItem _oNoteOctUpCopyMenuItem = null;        // menu item of copying up an octave
        protected MenuItem _oNoteOctDownCopyMenuItem = null;      // menu item of copying down an octave
        protected MenuItem _oNoteTaiMenuItem = null;              // menu item of making one note tai
        protected MenuItem _oNoteEditMenuItem = null;             // menu item of making edit form

        /// <summary>
        /// Paint the note canvas.
        /// </summary>
        protected abstract void paintNoteCanvas();

        /// <summary>
        /// Loads the cut, copy, paste and delete icons from resources embedded in this assembly.
        /// GetManifestResourceStream returns null for a name that is not embedded, so these names
        /// must match the embedded files exactly.
        /// </summary>
        public MuLogicalEditUserControl()
        {
            Assembly oAssembly = Assembly.GetExecutingAssembly();
            this._oImageSourceCut = BitmapFrame.Create(oAssembly.GetManifestResourceStream("MuLogical.CutHS.png"));
            this._oImageSourceCopy = BitmapFrame.Create(oAssembly.GetManifestResourceStream("MuLogical.CopyHS.png"));
            this._oImageSourcePaste = BitmapFrame.Create(oAssembly.GetManifestResourceStream("MuLogical.PasteHS.png"));
            this._oImageSourceDelete = BitmapFrame.Create(oAssembly.GetManifestResourceStream("MuLogical.DeleteHS.png"));
            this._oNoteImageCut.Source = this._oImageSourceCut;
            this._oNoteImageCut.Width = 16;
            this._oNoteImageCut.Height = 16;
            this._oNoteImageCopy.Source = this._oImageSourceCopy;
            this._oNoteImageCopy.Width = 16;
            this._oNoteImageCopy.Height = 16;
            this._oNoteImagePaste.Source = this._oImageSourcePaste;
            this._oNoteImagePaste.Width = 16;
            this._oNoteImagePaste.Height = 16;
            this._oNoteImageDelete.Source = this._oImageSourceDelete;
            this._oNoteImageDelete.Width = 16;
            this._oNoteImageDelete.Height = 16;
        }

        /// <summary>
        /// Make time from the point of X(pixcel)
        /// </summary>
        /// <param name="X">The point of X(pixcel)</param>
        /// <returns>time</returns>
        protected override long getTimeFromXPosition(double X)
        {
            // Adds the horizontal scroll offset to get an absolute pixel, then scales by
            // _usTimeBase ticks per _dTimeBaseWidth pixels. Example: X 100, scroll 200, time base
            // 480, width 60 gives 300 * 480 / 60 = 2400 ticks. The cast truncates toward zero, so
            // positions between ticks round down for positive values.
            return (long)((X + this._oScrollBarH.Value) * (double)this._oDawFile._usTimeBase / this._dTimeBaseWidth);
        }

        /// <summary>
        /// Make point of X(pixcel) from time
        /// </summary>
        /// <param name="lTime">time</param>
        /// <returns>The point of X(pixcel)</returns>
        protected override double getXPositionFromTime(long lTime)
        {
            // Inverse of getTimeFromXPosition. With the same values, 2400 ticks gives 2400 / 480 *
            // 60 - 200 = 100. Times left of the view give negative x, which callers clamp or test
            // against 0.
            return (double)lTime / (double)this._oDawFile._usTimeBase * this._dTimeBaseWidth - this._oScrollBarH.Value;
        }

        /// <summary>
        /// Make a menu item of several edit mode(note duration and detail)
        /// </summary>
        /// <param name="canvasNote">Canvas of each pain part</param>
        /// <param name="isDetail">Is detail form</param>
        protected void makeNoteMenuItem(Canvas canvasNote, bool isDetail)
        {
            // Builds a new context menu on each call and replaces the canvas's menu. Every item
            // starts disabled; setCopyCutEnabled and setPasteEnabled enable them later from the
            // selection and clipboard state. Headers are in English only when _sCultureName is
            // exactly en-US, and in Japanese otherwise.
            ContextMenu oContextMenu = new ContextMenu();

            //// menu item of Inserting selecting time
            this._oNoteTimeInsItem = new MenuItem();
            if (_sCultureName == "en-US")
            {
                this._oNoteTimeInsItem.Header = "Insert selected time";
            }
            else
            {
                this._oNoteTimeInsItem.Header = "選択時間の挿入";
            }
            this._oNoteTimeInsItem.Name = "timeIns";
            this._oNoteTimeInsItem.IsEnabled = false;
            this._oNoteTimeInsItem.Click += new RoutedEventHandler((s, e) =>
            {
                // Argument 1 asks setInsDelTime to insert the selected time span; argument 2 below
                // asks it to delete the span.
                this.setInsDelTime(1);
            });
            oContextMenu.Items.Add(this._oNoteTimeInsItem);

            //// menu item of Deleting selecting time
            this._oNoteTimeDelItem = new MenuItem();
            if (_sCultureName == "en-US")
            {
                this._oNoteTimeDelItem.Header = "Delete selected time";
            }
            else
            {
                this._oNoteTimeDelItem.Header = "選択時間の削除";
            }
            this._oNoteTimeDelItem.Name = "timeDel";
            this._oNoteTimeDelItem.IsEnabled = false;
            this._oNoteTimeDelItem.Click += new RoutedEventHandler((s, e) =>
            {
                this.setInsDelTime(2);
            });
            oContextMenu.Items.Add(this._oNoteTimeDelItem);

            oContextMenu.Items.Add(new Separator());

            //// menu item of cut
            this._oNoteCutMenuItem = new MenuItem();
            if (_sCultureName == "en-US")
            {
                this._oNoteCutMenuItem.Header = "Cut";
            }
            else
            {
                this._oNoteCutMenuItem.Header = "切り取り";
            }
            this._oNoteCutMenuItem.Name = "cutNote";
            this._oNoteCutMenuItem.IsEnabled = false;
            this._oNoteCutMenuItem.Icon = this._oNoteImageCut;
            this._oNoteCutMenuItem.Click += new RoutedEventHandler((s, e) =>
            {
                // Cut, copy, paste, paste option and delete are passed to _oParent instead of
                // being handled on this canvas. Delete also passes the label used for the undo
                // entry.
                this._oParent.cut();
            });
            oContextMenu.Items.Add(this._oNoteCutMenuItem);

            //// menu item of copy
            this._oNoteCopyMenuItem = new MenuItem();
            if (_sCultureName == "en-US")
            {
                this._oNoteCopyMenuItem.Header = "Copy";
            }
            else
            {
                this._oNoteCopyMenuItem.Header = "コピー";
            }
            this._oNoteCopyMenuItem.Name = "copyNote";
            this._oNoteCopyMenuItem.IsEnabled = false;
            this._oNoteCopyMenuItem.Icon = this._oNoteImageCopy;
            this._oNoteCopyMenuItem.Click += new RoutedEventHandler((s, e) =>
            {
                this._oParent.copy();
            });
            oContextMenu.Items.Add(this._oNoteCopyMenuItem);

            //// menu item of paste
            this._oNotePasteMenuItem = new MenuItem();
            if (_sCultureName == "en-US")
            {
                this._oNotePasteMenuItem.Header = "Paste";
            }
            else
            {
                this._oNotePasteMenuItem.Header = "貼り付け";
            }
            this._oNotePasteMenuItem.Name = "pasteNote";
            this._oNotePasteMenuItem.IsEnabled = false;
            this._oNotePasteMenuItem.Icon = this._oNoteImagePaste;
            this._oNotePasteMenuItem.Click += new RoutedEventHandler((s, e) =>
            {
                this._oParent.paste();
            });
            oContextMenu.Items.Add(this._oNotePasteMenuItem);

            //// menu item of paste option
            this._oNotePasteOptMenuItem = new MenuItem();
            if (_sCultureName == "en-US")
            {
                this._oNotePasteOptMenuItem.Header = "Paste Option";
            }
            else
            {
                this._oNotePasteOptMenuItem.Header = "貼り付けのオプション";
            }
            this._oNotePasteOptMenuItem.Name = "pasteOptNote";
            this._oNotePasteOptMenuItem.IsEnabled = false;
            this._oNotePasteOptMenuItem.Click += new RoutedEventHandler((s, e) =>
            {
                this._oParent.pasteOption();
            });
            oContextMenu.Items.Add(this._oNotePasteOptMenuItem);

            //// menu item of delete
            this._oNoteDeleteMenuItem = new MenuItem();
            if (_sCultureName == "en-US")
            {
                this._oNoteDeleteMenuItem.Header = "Delete";
            }
            else
            {
                this._oNoteDeleteMenuItem.Header = "削除";
            }
            this._oNoteDeleteMenuItem.Name = "deleteNote";
            this._oNoteDeleteMenuItem.IsEnabled = false;
            this._oNoteDeleteMenuItem.Icon = this._oNoteImageDelete;
            this._oNoteDeleteMenuItem.Click += new RoutedEventHandler((s, e) =>
            {
                this._oParent.delete(MidDefs.DF_DO_MIDI_EVNT_DEL);
            });
            oContextMenu.Items.Add(this._oNoteDeleteMenuItem);

            // The edit, octave and tai items are added only for the detail view; the overview's
            // menu ends after delete.
            if (isDetail)
            {
                oContextMenu.Items.Add(new Separator());

                //// menu item of edit
                this._oNoteEditMenuItem = new MenuItem();
                if (_sCultureName == "en-US")
                {
                    this._oNoteEditMenuItem.Header = "Edit";
                }
                else
                {
                    this._oNoteEditMenuItem.Header = "編集";
                }
                this._oNoteEditMenuItem.Name = "editNote";
                this._oNoteEditMenuItem.IsEnabled = false;
                this._oNoteEditMenuItem.Click += new RoutedEventHandler((s, e) =>
                {
                    this.setNoteEdit();
                });
                oContextMenu.Items.Add(this._oNoteEditMenuItem);

                oContextMenu.Items.Add(new Separator());

                //// menu item of moving up an octave
                this._oNoteOctUpMoveMenuItem = new MenuItem();
                if (_sCultureName == "en-US")
                {
                    this._oNoteOctUpMoveMenuItem.Header = "Move up an octave";
                }
                else
                {
                    this._oNoteOctUpMoveMenuItem.Header = "オクターブ上に移動する";
                }
                this._oNoteOctUpMoveMenuItem.Name = "octUpMoveNote";
                this._oNoteOctUpMoveMenuItem.IsEnabled = false;
                this._oNoteOctUpMoveMenuItem.Click += new RoutedEventHandler((s, e) =>
                {
                    // The arguments are (isCopy, isUp): false, true moves the selected notes up an
                    // octave, and the next three items cover move down, copy up and copy down.
                    this.setOctaveEdit(false, true);
                });
                oContextMenu.Items.Add(this._oNoteOctUpMoveMenuItem);

                //// menu item of moving down an octave
                this._oNoteOctDownMoveMenuItem = new MenuItem();
                if (_sCultureName == "en-US")
                {
                    this._oNoteOctDownMoveMenuItem.Header = "Move down an octave";
                }
                else
                {
                    this._oNoteOctDownMoveMenuItem.Header = "オクターブ下に移動する";
                }
                this._oNoteOctDownMoveMenuItem.Name = "octDownMoveNote";
                this._oNoteOctDownMoveMenuItem.IsEnabled = false;
                this._oNoteOctDownMoveMenuItem.Click += new RoutedEventHandler((s, e) =>
                {
                    this.setOctaveEdit(false, false);
                });
                oContextMenu.Items.Add(this._oNoteOctDownMoveMenuItem);

                //// menu item of coping up an octave
                this._oNoteOctUpCopyMenuItem = new MenuItem();
                if (_sCultureName == "en-US")
                {
                    this._oNoteOctUpCopyMenuItem.Header = "Copy up an octave";
                }
                else
                {
                    this._oNoteOctUpCopyMenuItem.Header = "オクターブ上にコピーする";
                }

                this._oNoteOctUpCopyMenuItem.Name = "octUpCopyNote";
                this._oNoteOctUpCopyMenuItem.IsEnabled = false;
                this._oNoteOctUpCopyMenuItem.Click += new RoutedEventHandler((s, e) =>
                {
                    this.setOctaveEdit(true, true);
                });
                oContextMenu.Items.Add(this._oNoteOctUpCopyMenuItem);

                //// menu item of coping down an octave
                this._oNoteOctDownCopyMenuItem = new MenuItem();
                if (_sCultureName == "en-US")
                {
                    this._oNoteOctDownCopyMenuItem.Header = "Copy down an octave";
                }
                else
                {
                    this._oNoteOctDownCopyMenuItem.Header = "オクターブ下にコピーする";
                }
                this._oNoteOctDownCopyMenuItem.Name = "octDownCopyNote";
                this._oNoteOctDownCopyMenuItem.IsEnabled = false;
                this._oNoteOctDownCopyMenuItem.Click += new RoutedEventHandler((s, e) =>
                {
                    this.setOctaveEdit(true, false);
                });
                oContextMenu.Items.Add(this._oNoteOctDownCopyMenuItem);

                //// menu item of make one note (tai)
                this._oNoteTaiMenuItem = new MenuItem();
                if (_sCultureName == "en-US")
                {
                    this._oNoteTaiMenuItem.Header = "Make one note (tai)";
                }
                else
                {
                    this._oNoteTaiMenuItem.Header = "タイにする";
                }
                this._oNoteTaiMenuItem.Name = "taiNote";
                this._oNoteTaiMenuItem.IsEnabled = false;
                this._oNoteTaiMenuItem.Click += new RoutedEventHandler((s, e) =>
                {
                    this.setSelectNoteTai();
                });
                oContextMenu.Items.Add(this._oNoteTaiMenuItem);
            }

            canvasNote.ContextMenu = oContextMenu;
        }

        /// <summary>
        /// Set editable enabled for copy and cut.
        /// </summary>
        public virtual void setCopyCutEnabled()
        {
            // Scans the shared selection once. Only NoteOn channel events count; other event types
            // neither enable cut, copy and delete nor take part in the octave and tai checks.
            bool isEnmableCopyCut = false;
            bool isUpOctave = true;
            bool isDownOctave = true;
            bool isTai = false;
            bool isEffectLine = false;
            bool isFirst = true;
            int iSelectCount = 0;
            ushort usNote = 0;
            int iTrckNo = 0;
            // With an empty selection both octave directions are turned off. Otherwise they start
            // true and stay true unless some note below would leave the 0 to 127 range.
            if (this._oParent._oSelectDatas._oSelectList.Count == 0)
            {
                isUpOctave = false;
                isDownOctave = false;
            }
            foreach (ComSelectDatas.StSelectData oSelectDataL in this._oParent._oSelectDatas._oSelectList)
            {
                if (oSelectDataL._oMidEvntData._enEvntType == MidDefs.EnEvntType.EnEvntType_Channel)
                {
                    if (((MidChannelData)oSelectDataL._oMidEvntData)._enChType == MidDefs.EnChType.EnChType_NoteOn)
                    {
                        iSelectCount++;

                        isEnmableCopyCut = true;


                        // Raising a note above 115 by 12 would pass 127, and lowering a note below
                        // 12 would go under 0, so one such note disables that direction for the
                        // whole selection. Example: 116 + 12 = 128 disables the up items; 11 - 12
                        // would be negative and disables the down items.
                        if (((MidChannelData)oSelectDataL._oMidEvntData)._usNote > 115)
                        {
                            isUpOctave = false;
                        }

                        if (((MidChannelData)oSelectDataL._oMidEvntData)._usNote < 12)
                        {
                            isDownOctave = false;
                        }

                        // Tai needs at least two notes, all with the first note's pitch and track.
                        // isEffectLine latches on the first mismatch, so a later matching note
                        // cannot turn isTai back on. A single selected note leaves isTai false
                        // because only the first branch runs.
                        if (isFirst)
                        {
                            usNote = ((MidChannelData)oSelectDataL._oMidEvntData)._usNote;
                            iTrckNo = oSelectDataL._oMidEvntData._oTrckData._iTrckNo;
                            isFirst = false;
                        }
                        else
                        {
                            if (usNote == ((MidChannelData)oSelectDataL._oMidEvntData)._usNote && iTrckNo == oSelectDataL._oMidEvntData._oTrckData._iTrckNo && !isEffectLine)
                            {
                                isTai = true;
                            }
                            else
                            {
                                isTai = false;
                                isEffectLine = true;
                            }
                        }
                    }
                }
            }

            this._oNoteCutMenuItem.IsEnabled = isEnmableCopyCut;
            this._oNoteCopyMenuItem.IsEnabled = isEnmableCopyCut;
            this._oNoteDeleteMenuItem.IsEnabled = isEnmableCopyCut;
            if (this._oNoteOctDownCopyMenuItem != null)
            {
                this._oNoteOctDownCopyMenuItem.IsEnabled = isDownOctave;
            }
            if (this._oNoteOctDownMoveMenuItem != null)
            {
                this._oNoteOctDownMoveMenuItem.IsEnabled = isDownOctave;
            }
            if (this._oNoteOctUpCopyMenuItem != null)
            {
                this._oNoteOctUpCopyMenuItem.IsEnabled = isUpOctave;
            }

            if (this._oNoteOctUpMoveMenuItem != null)
            {
                this._oNoteOctUpMoveMenuItem.IsEnabled = isUpOctave;
            }

            if (this._oNoteTaiMenuItem != null)
            {
                this._oNoteTaiMenuItem.IsEnabled = isTai;
            }

            if (this._oNoteEditMenuItem != null)
            {
                // Edit opens a form for one note, so it is enabled only when exactly one NoteOn is
                // selected.
                if (iSelectCount == 1)
                {
                    this._oNoteEditMenuItem.IsEnabled = true;
                }
                else
                {
                    this._oNoteEditMenuItem.IsEnabled = false;
                }
            }

            // The time insert and delete items follow _isSelectAreaAdd, which is true only after
            // paintMoveNote has drawn a full-height KeyAll area.
            if (this._isSelectAreaAdd)
            {
                this._oNoteTimeInsItem.IsEnabled = true;
                this._oNoteTimeDelItem.IsEnabled = true;
            }
            else
            {
                this._oNoteTimeInsItem.IsEnabled = false;
                this._oNoteTimeDelItem.IsEnabled = false;
            }
        }

        /// <summary>
        /// Set editable enabled for paste.
        /// </summary>
        /// <param name="isEnabled">enabled or disable</param>
        public virtual void setPasteEnabled(bool isEnabled)
        {
            // Enables both paste items together. makeNoteMenuItem must have run first, since
            // neither item is checked for null here.
            this._oNotePasteMenuItem.IsEnabled = isEnabled;
            this._oNotePasteOptMenuItem.IsEnabled = isEnabled;
        }

        /// <summary>
        /// Draw key keyboard like piano.
        /// </summary>
        /// <param name="usChannelNo">Channel No</param>
        /// <param name="canvasKey">Key canvas</param>
        public void paintKey(ushort usChannelNo, Canvas canvasKey)
        {
            // Cleared on each repaint. paintOneKey refills it with the rows drawn at full height,
            // and paintMeasureHeader repeats those key names after each measure line.
            this._oMeasureKeyList.Clear();

            // A strip of header height in the configured background colour covers the top of the
            // keyboard, above the first key row.
            Label oLabel = new Label();
            oLabel.Height = this._dKeyTopHeaderHeight;
            oLabel.Width = canvasKey.ActualWidth;
            oLabel.Margin = new Thickness(0, 0, 0, 0);
            oLabel.Background = new SolidColorBrush(Color.FromArgb(255, ComDatas._bBackColors[0], ComDatas._bBackColors[1], ComDatas._bBackColors[2]));
            canvasKey.Children.Add(oLabel);
            double dHeight = this._dKeyTopHeaderHeight;

            // Rows run from note 127 at the top down to 0, and the vertical scroll divided by the
            // key height gives how many rows are scrolled off. Example: key height 12, scroll 300
            // gives 127 - 25 = 102, so key 102 is the first row at full height. Scroll 306 gives
            // 101.5, so key 102 is drawn first at half height (6 px) and key 101 follows.
            double dStartKey = 127 - this._oScrollBarV.Value / this._dKeyHeight;
            // When the view is scrolled past the lowest key, only the header strip is drawn: no
            // keys and no right-hand divider line.
            if (dStartKey < 0)
            {
                return;
            }
            ushort usTmpKeyNo = (ushort)dStartKey;
            double dIsFirst = dStartKey - usTmpKeyNo;

            bool isPaint;
            if (dIsFirst != 0)
            {
                usTmpKeyNo++;

                double dViewHeight = dIsFirst * this._dKeyHeight;
                paintOneKey(usChannelNo, canvasKey, this._oCanvas, dViewHeight, dHeight, usTmpKeyNo);
                dHeight += dViewHeight;
                usTmpKeyNo--;
            }

            isPaint = false;
            // Paints rows downward until the canvas height is filled or key 0 has been painted,
            // clipping the last visible row to the remaining height. isPaint is set before key 0
            // is painted so that row is still drawn. The guard on the decrement keeps the ushort
            // from wrapping to 65535.
            while (!isPaint && dHeight < canvasKey.ActualHeight)
            {
                if (usTmpKeyNo == 0)
                {
                    isPaint = true;
                }
                double dViewHeight = 0;
                if (dHeight + this._dKeyHeight <= canvasKey.ActualHeight)
                {
                    dViewHeight = this._dKeyHeight;
                }
                else
                {
                    dViewHeight = canvasKey.ActualHeight - dHeight;
                }
                this.paintOneKey(usChannelNo, canvasKey, this._oCanvas, dViewHeight, dHeight, usTmpKeyNo);
                dHeight += dViewHeight;

                if (usTmpKeyNo != 0)
                {
                    usTmpKeyNo--;
                }
            }

            // A one-pixel black divider along the right edge of the keyboard, from below the
            // header to the bottom.
            Line oLine = new Line();
            oLine.X1 = canvasKey.ActualWidth;
            oLine.Y1 = this._dKeyTopHeaderHeight;
            oLine.X2 = oLine.X1;
            oLine.Y2 = canvasKey.ActualHeight;
            oLine.Stroke = Brushes.Black;
            oLine.StrokeThickness = 1;
            canvasKey.Children.Add(oLine);
        }

        /// <summary>
        /// Draw one key of keyboard like piano.
        /// </summary>
        /// <param name="usChannelNo">Channel No</param>
        /// <param name="canvasKey">Key canvas</param>
        /// <param name="canvasNote">Note canvas</param>
        /// <param name="dHeight">Height</param>
        /// <param name="dTop">Top</param>
        /// <param name="usNote">Note data</param>
        private void paintOneKey(ushort usChannelNo, Canvas canvasKey, Canvas canvasNote, double dHeight, double dTop, ushort usNote)
        {
            // ComUtil.getNoteValue fills isHalf (a black key), the note name and the octave
            // number. This method uses them only to pick colour and borders, build the tooltip and
            // label the key.
            bool isHalf = false;
            String sName = "";
            int iOctN = 0;
            ComUtil.getNoteValue(usNote, true, false, ref isHalf, ref sName, ref iOctN);

            Label oLabel = new Label();
            oLabel.Height = dHeight;

            // White keys span the full width plus one pixel. B and E get a top border because the
            // key above each of them, C and F, is also white with no black key between them.
            if (!isHalf)
            {
                oLabel.Width = canvasKey.ActualWidth + 1;
                oLabel.Margin = new Thickness(0, dTop, 0, 0);
                oLabel.Background = Brushes.White;
                oLabel.BorderBrush = Brushes.Gray;
                if (sName == "B" || sName == "E")
                {
                    oLabel.BorderThickness = new Thickness(0, 1, 1, 0);
                }
                else
                {
                    oLabel.BorderThickness = new Thickness(0, 0, 1, 0);
                }
            }
            else
            {
                // Black keys cover the left two thirds. When more than half the row is visible, a
                // bordered label on the right third draws a line through the middle of the row,
                // marking where the white keys beside the black key meet.
                oLabel.Width = canvasKey.ActualWidth * 2 / 3;
                oLabel.Margin = new Thickness(0, dTop, 0, 0);
                oLabel.Background = Brushes.Black;
                oLabel.BorderBrush = Brushes.Gray;
                oLabel.BorderThickness = new Thickness(0, 1, 1, 0);

                if (dHeight > this._dKeyHeight / 2)
                {
                    Label oLabelL = new Label();
                    oLabelL.Height = this._dKeyHeight / 2;
                    oLabelL.Width = canvasKey.ActualWidth / 3;
                    oLabelL.Margin = new Thickness(canvasKey.ActualWidth / 3 * 2, dTop + dHeight - this._dKeyHeight / 2, 0, 0);
                    oLabelL.BorderBrush = Brushes.Gray;
                    oLabelL.BorderThickness = new Thickness(0, 1, 0, 0);
                    canvasKey.Children.Add(oLabelL);
                }
            }
            // The name is "k" plus the note number. The key mouse handlers parse it back after the
            // first character to know which note to sound.
            oLabel.Name = "k" + usNote.ToString();
            string sTips = sName + iOctN;
            if (sTips.Length > 0)
            {
                ToolTip oToolTip = new ToolTip();
                oToolTip.Content = sTips;
                oLabel.ToolTip = oToolTip;
            }

            oLabel.MouseLeftButtonDown += new MouseButtonEventHandler(this.noteKey_MouseDown);
            oLabel.MouseLeftButtonUp += new MouseButtonEventHandler(this.noteKey_MouseUp);
            canvasKey.Children.Add(oLabel);

            // Only rows drawn at full key height are recorded for measure labels; clipped rows at
            // the top or bottom are left out.
            if (dHeight == this._dKeyHeight)
            {
                Label oLabelKey = new Label();
                oLabelKey.Height = dHeight;
                oLabelKey.Content = sTips;
                oLabelKey.Margin = new Thickness(0, dTop, 0, 0);
                this._oMeasureKeyList.Add(oLabelKey);
            }

            // A one-pixel light grey grid line on the note canvas at the top of this row, spanning
            // the canvas width.
            Rectangle oRectangle = new Rectangle();
            oRectangle.Margin = new Thickness(0, dTop, 0, 0);
            oRectangle.Height = 1;
            oRectangle.Width = canvasNote.ActualWidth - 1;
            oRectangle.Stroke = Brushes.LightGray;
            canvasNote.Children.Add(oRectangle);
        }

        /// <summary>
        /// Plays the pressed keyboard key on the first selected track: it builds a note at velocity
        /// 100 and sends it directly to the player without changing the document. Capturing the
        /// mouse makes the matching button release reach this label even if the pointer has moved
        /// off it.
        /// </summary>
        private void noteKey_MouseDown(object sender, MouseButtonEventArgs e)
        {
            try
            {
                if (!this._isLoad)
                {
                    return;
                }
                if (this._oDawFile == null)
                {
                    return;
                }
                if (this._oSelectTrckNoList.Count == 0)
                {
                    return;
                }

                ((Label)sender).CaptureMouse();

                DawTrckData oTrackData = this._oDawFile.getTrckData(this._oSelectTrckNoList[0]);
                ushort usChannelNoL = 0;
                // A track channel number of 127 is replaced by channel 0 for the preview; any
                // other value is used as it is.
                if (oTrackData._usChannelNo != 127)
                {
                    usChannelNoL = oTrackData._usChannelNo;
                }
                // The note number comes from the label name set in paintOneKey, for example "k60"
                // gives 60.
                ushort usNote = ushort.Parse(((Label)sender).Name.Substring(1));
                // No file and times 0 and 0 are given, because the event is only sent to the
                // player and is never stored.
                MidChannelData oMidChannelData = DawTrckData.makeNoteData(null, 0, 0, usChannelNoL, usNote, 100);
                oMidChannelData._oTrckData = oTrackData;

                ComDatas._oPlayControlMgr.sendMidEvnt(oMidChannelData);
            }
            catch (Exception oException)
            {
                ComOperation.exception(oException);
            }
        }

        /// <summary>
        /// Builds the same note again and sends only its paired note-off, which stops the sound
        /// started in noteKey_MouseDown. This works because the note-off has the same channel and
        /// note, even though it is a different object.
        /// </summary>
        private void noteKey_MouseUp(object sender, MouseButtonEventArgs e)
        {
            try
            {
                if (!this._isLoad)
                {
                    return;
                }
                if (this._oDawFile == null)
                {
                    return;
                }
                if (this._oSelectTrckNoList.Count == 0)
                {
                    return;
                }

                DawTrckData oTrackData = this._oDawFile.getTrckData(this._oSelectTrckNoList[0]);
                ushort usChannelNoL = 0;
                if (oTrackData._usChannelNo != 127)
                {
                    usChannelNoL = oTrackData._usChannelNo;
                }
                ushort usNote = ushort.Parse(((Label)sender).Name.Substring(1));
                MidChannelData oMidChannelData = DawTrckData.makeNoteData(null, 0, 0, usChannelNoL, usNote, 100);
                oMidChannelData._oMidOffChannelData._oTrckData = oTrackData;

                ComDatas._oPlayControlMgr.sendMidEvnt(oMidChannelData._oMidOffChannelData);

                // Releases the capture taken at mouse down.
                Mouse.Capture(null);
            }
            catch (Exception oException)
            {
                ComOperation.exception(oException);
            }
        }

        /// <summary>
        /// paint measure header
        /// </summary>
        /// <param name="isDrawTimeLine">draw a line or not</param>
        public void paintMeasureHeader(bool isDrawTimeLine)
        {
            // Finds the measure, beat and position within the beat at the left edge of the view.
            // It then steps right one beat at a time, drawing beat lines, measure lines and
            // measure header labels until the canvas width is passed.
            double dLeft = 0;
            double dTime = this._oScrollBarH.Value / this._dTimeBaseWidth; // pixel -> time
            long lTime = (long)(this._oDawFile._usTimeBase * dTime);

            int iMes = 0;
            int iTact = 0;
            int iKotei = 0;
            int iDen = 4;
            int iNum = 4;
            // getMeasureAndRhythm fills the measure number, the beat within the measure (iTact),
            // the ticks past the last beat boundary (iKotei) and the time signature denominator
            // and numerator at lTime. The 4/4 values are only starting values.
            this._oDawFile.getMeasureAndRhythm(ref iMes, ref iTact, ref iKotei, ref iDen, ref iNum, lTime);
            // One beat in ticks and in pixels. Example: time base 480 and denominator 8 give a
            // beat of 240 ticks and half of _dTimeBaseWidth pixels.
            int iWidth = this._oDawFile._usTimeBase * 4 / iDen;
            double dWidth = this._dTimeBaseWidth * 4 / iDen;

            bool isFirst = false;
            // When the view starts in the middle of a beat, the first line goes at the next beat
            // boundary. Example: a beat of 480 ticks over 60 px with an offset of 120 ticks puts
            // the line at 60 - 15 = 45 px, and lTime advances 360 ticks to that boundary.
            if (iKotei != 0)
            {
                double dWidthKoutei = dWidth * iKotei / iWidth;

                Line oLine = new Line();
                oLine.X1 = dWidth - dWidthKoutei;
                oLine.Y1 = _dKeyTopHeaderHeight;
                oLine.X2 = oLine.X1;
                oLine.Y2 = _oCanvas.ActualHeight;

                // A boundary that ends the measure's last beat is drawn as a measure line.
                // Otherwise isFirst is set, so the loop does not draw a second header for the
                // measure already in view.
                if (iTact == iNum)
                {
                    oLine.Stroke = Brushes.DarkMagenta;
                    oLine.StrokeThickness = 1;
                }
                else
                {
                    oLine.Stroke = Brushes.Green;
                    oLine.StrokeThickness = 0.3;
                    isFirst = true;
                }

                if (isDrawTimeLine)
                {
                    this._oCanvas.Children.Add(oLine);
                }

                // A header label without a number covers x 0 up to the end of the current measure:
                // the first line plus the iNum - iTact beats left. Example: 4/4 at beat 2 with the
                // line at 45 px and 60 px beats gives 45 + 120 = 165.
                double dLeftRect = oLine.X1 + (iNum - iTact) * dWidth;
                this.paintNoteHeader(dLeftRect, dLeft, iMes, false, isDrawTimeLine);
                dLeft = oLine.X1;

                lTime += iWidth - iKotei;
            }

            // From here lTime is always on a beat boundary and dLeft is that boundary's x
            // position.
            while (dLeft < this._oCanvas.ActualWidth)
            {
                this._oDawFile.getMeasureAndRhythm(ref iMes, ref iTact, ref iKotei, ref iDen, ref iNum, lTime);
                iWidth = this._oDawFile._usTimeBase * 4 / iDen;
                dWidth = this._dTimeBaseWidth * 4 / iDen;

                // At the start of each measure (isFirst false) a header label one measure wide is
                // drawn, numbered only when this is beat 1. A view whose left edge lies exactly on
                // a boundary takes this path on its first pass.
                if (!isFirst)
                {
                    bool isTimeWrite = false;
                    if (iTact == 1)
                    {
                        isTimeWrite = true;
                    }
                    this.paintNoteHeader(dWidth * iNum, dLeft, iMes, isTimeWrite, isDrawTimeLine);
                    isFirst = true;
                }

                Line oLine = new Line();
                oLine.X1 = dLeft + dWidth;
                oLine.Y1 = _dKeyTopHeaderHeight;
                oLine.X2 = oLine.X1;
                oLine.Y2 = _oCanvas.ActualHeight;

                // A measure line resets isFirst so the next beat starts a new header. It also
                // copies each recorded key name to just right of the line, so notes can be read
                // far from the keyboard.
                if (iTact == iNum)
                {
                    oLine.Stroke = Brushes.DarkMagenta;
                    oLine.StrokeThickness = 1;
                    isFirst = false; // : reset to measure beginning.

                    // paint measure line of keyboard and note area of hidden part
                    foreach (Label oLabelE in this._oMeasureKeyList)
                    {
                        Label oLabelKey = new Label();
                        oLabelKey.Height = oLabelE.Height;
                        oLabelKey.Width = dWidth;
                        oLabelKey.Content = oLabelE.Content;
                        oLabelKey.Padding = new Thickness(5, 0, 0, 0);
                        oLabelKey.BorderThickness = new Thickness(0, 0, 0, 0);
                        oLabelKey.Foreground = Brushes.Gray;
                        // Font size scales with _iRate as a percentage using integer arithmetic,
                        // for example rate 150 gives 8 * 150 / 100 = 12.
                        oLabelKey.FontSize = 8 * this._iRate / 100;
                        oLabelKey.FontWeight = FontWeights.Bold;
                        oLabelKey.VerticalContentAlignment = VerticalAlignment.Center;
                        oLabelKey.HorizontalContentAlignment = HorizontalAlignment.Left;
                        oLabelKey.Margin = new Thickness(oLine.X1, oLabelE.Margin.Top, 0, 0);

                        this._oCanvas.Children.Add(oLabelKey);
                    }
                }
                else
                {
                    oLine.Stroke = Brushes.Green;
                    oLine.StrokeThickness = 0.3;
                }

                // With isDrawTimeLine false the headers and key names are still drawn; only the
                // grid lines and the header borders are left out.
                if (isDrawTimeLine)
                {
                    this._oCanvas.Children.Add(oLine);
                }

                dLeft = oLine.X1;
                lTime += iWidth;
            }
        }

        /// <summary>
        /// Draw measure header of note edit area.
        /// </summary>
        /// <param name="dWidth">width</param>
        /// <param name="dLeft">Left</param>
        /// <param name="iMeasure">Measure count</param>
        /// <param name="isTimeWrite">Is written to measure header.</param>
        /// <param name="isBordor">Is written to border of header.</param>
        private void paintNoteHeader(double dWidth, double dLeft, int iMeasure, bool isTimeWrite, bool isBordor)
        {
            // The width is clipped at the canvas right edge, so the last measure's header does not
            // extend past the view. The colours come from the ComDatas RGB byte arrays.
            Label oLabel = new Label();
            oLabel.Height = _dKeyTopHeaderHeight;
            if (dLeft + dWidth > this._oCanvas.ActualWidth)
            {
                oLabel.Width = this._oCanvas.ActualWidth - dLeft;
            }
            else
            {
                oLabel.Width = dWidth;
            }
            oLabel.Margin = new Thickness(dLeft, 0, 0, 0);
            oLabel.Padding = new Thickness(2, 0, 0, 0);
            oLabel.Background = new SolidColorBrush(Color.FromArgb(255, ComDatas._bBackColors[0], ComDatas._bBackColors[1], ComDatas._bBackColors[2]));
            oLabel.Foreground = new SolidColorBrush(Color.FromArgb(255, ComDatas._bForeColors[0], ComDatas._bForeColors[1], ComDatas._bForeColors[2]));

            if (isBordor)
            {
                oLabel.BorderBrush = Brushes.Gray;
                oLabel.BorderThickness = new Thickness(1, 0, 0, 1);
            }

            if (isTimeWrite)
            {
                string sMark = string.Format("{0}", iMeasure);
                oLabel.Content = sMark;
                oLabel.FontSize = 10;
                oLabel.VerticalContentAlignment = VerticalAlignment.Center;
            }

            this._oCanvas.Children.Add(oLabel);
        }

        /// <summary>
        /// Draw notes.
        /// </summary>
        /// <param name="dTop">top line of the according area</param>
        /// <param name="oTrckData">Track data</param>
        /// <param name="isDetail">Is detail area ?</param>
        protected void paintNote(double dTop, DawTrckData oTrckData, bool isDetail)
        {
            // The visible time range in ticks. Example: scroll 600, canvas width 900, 60 px per
            // time base, time base 480 gives 4800 to 12000.
            double dLeft = this._oScrollBarH.Value / this._dTimeBaseWidth * this._oDawFile._usTimeBase;
            double dRight = (this._oScrollBarH.Value + this._oCanvas.ActualWidth) / this._dTimeBaseWidth * this._oDawFile._usTimeBase;

            // _oMidNoteOnListDispNode is a cursor kept on the track between paints. Scrolling
            // therefore moves it from where the last paint left it instead of searching from the
            // start of the list.
            MidChannelData oMidChannelData = null;
            //: find the rear of note from the disp node
            while (oTrckData._oMidNoteOnListDispNode != null)
            {
                // Walks backward until it finds a note whose note-off is before the left edge. If
                // it passes the start of the list, the cursor becomes null.
                oMidChannelData = (MidChannelData)oTrckData._oMidNoteOnListDispNode.Value;
                if (oMidChannelData._oMidOffChannelData._lTime < dLeft)
                {
                    break;
                }

                oTrckData._oMidNoteOnListDispNode = oTrckData._oMidNoteOnListDispNode.Previous;
            }
            //: Rear margin isn't found. So the node is first.
            if (oTrckData._oMidNoteOnListDispNode == null)
            {
                // The walk passed the start of the list, so scanning starts from the first NoteOn.
                oTrckData._oMidNoteOnListDispNode = oTrckData._oMidNoteOnList.First;
            }

            while (oTrckData._oMidNoteOnListDispNode != null)
            {
                // Walks forward past notes whose note-off is at or before the left edge, leaving
                // the cursor on the first note that may be visible.
                oMidChannelData = (MidChannelData)oTrckData._oMidNoteOnListDispNode.Value;
                if (oMidChannelData._oMidOffChannelData._lTime > dLeft)
                {
                    break;
                }

                oTrckData._oMidNoteOnListDispNode = oTrckData._oMidNoteOnListDispNode.Next;
            }

            double dLeftPre = 0;
            while (oTrckData._oMidNoteOnListDispNode != null)
            {
                oMidChannelData = (MidChannelData)oTrckData._oMidNoteOnListDispNode.Value;
                // Stops at the first note starting after the right edge and leaves the cursor
                // there for the next paint. If every remaining note is drawn, the cursor ends null
                // and the next paint falls back to the first node.
                if (oMidChannelData._lTime > dRight)
                {
                    break;
                }

                Thickness oThick;
                oThick = new Thickness();
                oThick.Left = this.getXPositionFromTime(oMidChannelData._lTime);
                oThick.Right = this.getXPositionFromTime(oMidChannelData._oMidOffChannelData._lTime);
                // Row top for the note: note 127 is row 0. Example: note 60, key height 12, scroll
                // 300, dTop 20 gives 67 * 12 - 300 + 20 = 524.
                oThick.Top = (127 - oMidChannelData._usNote) * this._dKeyHeight - this._oScrollBarV.Value + dTop;
                oThick.Bottom = oThick.Top + this._dKeyHeight;
                // The overview makes each note nine rows tall, reaching four rows above and four
                // below. Notes 117 and above lose the upper extension, and notes 10 and below lose
                // the lower one.
                if (!isDetail && oMidChannelData._usNote < 117)
                {
                    oThick.Top -= this._dKeyHeight * 4;
                }
                if (!isDetail && oMidChannelData._usNote > 10)
                {
                    oThick.Bottom += this._dKeyHeight * 4;
                }

                // Short notes are widened in the overview. Up to a sixteenth of the time base they
                // get 49 times their width, and up to an eighth 25 times. Example: time base 480
                // and a 30-tick note, 30 <= 30, so 48 more widths are added.
                if (!isDetail && (oMidChannelData._oMidOffChannelData._lTime - oMidChannelData._lTime) <= this._oDawFile._usTimeBase / 16)
                {
                    oThick.Right += (oThick.Right - oThick.Left) * 48;
                }
                else if (!isDetail && (oMidChannelData._oMidOffChannelData._lTime - oMidChannelData._lTime) <= this._oDawFile._usTimeBase / 8)
                {
                    oThick.Right += (oThick.Right - oThick.Left) * 24;
                }

                // A note entirely outside the area below the header is not drawn. Otherwise each
                // edge is clamped to the visible canvas before the label is sized.
                if (oThick.Bottom > _dKeyTopHeaderHeight && oThick.Top < this._oCanvas.ActualHeight
                    && oThick.Left < this._oCanvas.ActualWidth && oThick.Right > 0)
                {
                    if (oThick.Top < _dKeyTopHeaderHeight)
                    {
                        oThick.Top = _dKeyTopHeaderHeight;
                    }
                    if (oThick.Bottom > this._oCanvas.ActualHeight)
                    {
                        oThick.Bottom = this._oCanvas.ActualHeight;
                    }
                    if (oThick.Left < 0)
                    {
                        oThick.Left = 0;
                    }
                    if (oThick.Right > this._oCanvas.ActualWidth)
                    {
                        oThick.Right = this._oCanvas.ActualWidth;
                    }

                    Label oLabel = new Label();
                    oLabel.Margin = new Thickness(oThick.Left, oThick.Top, 0, 0);
                    oLabel.Width = oThick.Right - oThick.Left;
                    oLabel.Height = oThick.Bottom - oThick.Top;

                    // Selected notes get the selected shade. The overview passes isDark true,
                    // which darkens every state.
                    if (this._oParent._oSelectDatas.isContainEvntData(oMidChannelData))
                    {
                        this.setColorNoteRect(oTrckData, oLabel, true, false, !isDetail);
                    }
                    else
                    {
                        this.setColorNoteRect(oTrckData, oLabel, false, false, !isDetail);
                    }

                    // Only the detail view gets tooltips, with text from getTypeStr.
                    if (isDetail)
                    {
                        ToolTip oTooltip = new ToolTip();
                        string sTip = "";
                        string sNameL = "";
                        oMidChannelData.getTypeStr(ref sNameL, ref sTip);
                        oTooltip.Content = sTip;
                        oLabel.ToolTip = oTooltip;
                    }

                    // Every note at least partly in view is mapped and added to the hit-test list,
                    // even when the overview check below leaves it off the canvas.
                    this._oDFDataMap.addStNoteRectMap(oMidChannelData, oLabel);
                    this._oNoteRectList.Add(oLabel);

                    // In the overview, a note is left off the canvas when it starts before the
                    // right end of the last note drawn, unless it lasts at least half a time base.
                    // dLeftPre 0 means nothing has been drawn yet. The detail view draws every
                    // note.
                    if (isDetail || (!isDetail && (dLeftPre == 0 || (oMidChannelData._oMidOffChannelData._lTime - oMidChannelData._lTime) >= this._oDawFile._usTimeBase / 2 || oThick.Left >= dLeftPre)))
                    {
                        this._oCanvas.Children.Add(oLabel);
                        dLeftPre = oThick.Right;
                    }
                }

                // Advancing the track's own cursor here is what leaves it positioned for the next
                // paint.
                oTrckData._oMidNoteOnListDispNode = oTrckData._oMidNoteOnListDispNode.Next;
            }
        }

        /// <summary>
        /// Draw rectangle to move the selected notes.
        /// </summary>
        protected void paintMoveNote()
        {
            // Draws translucent outlines for each note in the move list, using the pixel
            // rectangles kept up to date by canvasNoteMouseMove and the timer, clamped to the
            // canvas. The top is clamped to _dKeyHeight.
            double dLeft = 0;
            double dRight = 0;
            double dWidth = 0;
            double dTop = 0;
            double dHeight = 0;
            double dBottom = 0;

            for (int iL = 0; iL < this._oDFDataMap._oMoveNoteRectList.Count; iL++)
            {
                DFDataMap.StMoveNoteRectMap oMapE = this._oDFDataMap._oMoveNoteRectList[iL];

                // Entries with an empty rectangle, created for notes that had no drawn label, are
                // skipped.
                if (oMapE._oNoteThickness.Right - oMapE._oNoteThickness.Left > 0 && oMapE._oNoteThickness.Bottom - oMapE._oNoteThickness.Top > 0)
                {
                    Label oLabel = new Label();

                    if (oMapE._oNoteThickness.Left < 0)
                    {
                        dLeft = 0;
                    }
                    else
                    {
                        dLeft = oMapE._oNoteThickness.Left;
                    }

                    if (oMapE._oNoteThickness.Right > this._oCanvas.ActualWidth)
                    {
                        dRight = this._oCanvas.ActualWidth;
                    }
                    else
                    {
                        dRight = oMapE._oNoteThickness.Right;
                    }

                    if (oMapE._oNoteThickness.Top < _dKeyHeight)
                    {
                        dTop = this._dKeyHeight;
                    }
                    else
                    {
                        dTop = oMapE._oNoteThickness.Top;
                    }

                    if (oMapE._oNoteThickness.Bottom > this._oCanvas.ActualHeight)
                    {
                        dBottom = this._oCanvas.ActualHeight;
                    }
                    else
                    {
                        dBottom = oMapE._oNoteThickness.Bottom;
                    }

                    dWidth = dRight - dLeft;
                    dHeight = dBottom - dTop;
                    if (dRight > 0 && dBottom > 0 && dWidth > 0 && dHeight > 0)
                    {
                        oLabel.Margin = new Thickness(dLeft, dTop, 0, 0);
                        oLabel.Width = dWidth;
                        oLabel.Height = dHeight;

                        this.setColorNoteRect(oMapE._oMidOrgChannelData._oTrckData, oLabel, true, true, false);

                        this._oCanvas.Children.Add(oLabel);
                    }
                }
            }

            // Reset on every paint and set again only if a KeyAll area is drawn with a positive
            // size.
            this._isSelectAreaAdd = false;
            if (this._enSelectAreaType != EnSelectAreaType.EnSelectAreaType_None)
            {
                // Alpha 50 out of 255, so the notes under the area stay visible.
                this._oSelectAreaRect.Fill = new SolidColorBrush(Color.FromArgb(50, 30, 30, 80));

                if (this._oSelectAreaThick.Left < 0)
                {
                    dLeft = 0;
                }
                else
                {
                    dLeft = this._oSelectAreaThick.Left;
                }

                if (this._oSelectAreaThick.Right > this._oCanvas.ActualWidth)
                {
                    dWidth = this._oCanvas.ActualWidth - dLeft;
                }
                else
                {
                    dWidth = this._oSelectAreaThick.Right - dLeft;
                }

                // A KeyPart area is kept below one key height at the top. A KeyAll area uses its
                // top as it is, which mouse move sets to 0.
                if (this._enSelectAreaType == EnSelectAreaType.EnSelectAreaType_KeyPart && this._oSelectAreaThick.Top < this._dKeyHeight)
                {
                    dTop = this._dKeyHeight;
                }
                else
                {
                    dTop = this._oSelectAreaThick.Top;
                }

                if (this._oSelectAreaThick.Bottom > this._oCanvas.ActualHeight)
                {
                    dHeight = this._oCanvas.ActualHeight - dTop;
                }
                else
                {
                    dHeight = this._oSelectAreaThick.Bottom - dTop;
                }

                if (dWidth > 0 && dHeight > 0)
                {
                    this._oSelectAreaRect.Margin = new Thickness(dLeft, dTop, 0, 0);
                    this._oSelectAreaRect.Width = dWidth;
                    this._oSelectAreaRect.Height = dHeight;

                    // Added after the note labels, so it renders above them.
                    this._oCanvas.Children.Add(this._oSelectAreaRect);

                    if (this._enSelectAreaType == EnSelectAreaType.EnSelectAreaType_KeyAll)
                    {
                        this._isSelectAreaAdd = true;
                    }
                }
            }
        }

        /// <summary>
        /// Clear the color of selected note rectangle.
        /// </summary>
        /// <param name="isDark">Is the color dark </param>
        protected void selectClearNoteRect(bool isDark)
        {
            // Repaints each selected channel event's rectangle in the unselected colour. The
            // selection itself is not changed, so callers clear it afterwards. Events with no
            // drawn rectangle are skipped.
            foreach (ComSelectDatas.StSelectData oSelectDataP in this._oParent._oSelectDatas._oSelectList)
            {
                if (oSelectDataP._oMidEvntData._enEvntType == MidDefs.EnEvntType.EnEvntType_Channel)
                {
                    Label oRect = this._oDFDataMap.getNoteRectFormNoteRectMap((MidChannelData)oSelectDataP._oMidEvntData);
                    if (oRect != null)
                    {
                        setColorNoteRect(oSelectDataP._oMidEvntData._oTrckData, oRect, false, false, isDark);
                    }
                }
            }
        }

        /// <summary>
        /// Set note rectangle color.
        /// </summary>
        /// <param name="oTrckData">Track data</param>
        /// <param name="oNoteRect">Note rectangle</param>
        /// <param name="isSelect">Is selected</param>
        /// <param name="isMove">Is moved</param>
        /// <param name="isDark">is dark</param>
        protected void setColorNoteRect(DawTrckData oTrckData, Label oNoteRect, bool isSelect, bool isMove, bool isDark)
        {
            // Null is accepted because events that were not drawn map to no rectangle.
            if (oNoteRect == null)
            {
                return;
            }

            // Dark mode, used by the overview, takes 30 more off each colour component and makes
            // the border and normal fill opaque instead of alpha 180.
            int iTonality = 0;
            byte bAlfa = 180;
            if (isDark)
            {
                iTonality = 30;
                bAlfa = 255;
            }

            oNoteRect.Padding = new Thickness(0, 0, 0, 0);
            oNoteRect.BorderThickness = new Thickness(1, 1, 1, 1);
            // The border is the track colour less 80 per component, less 30 more when dark.
            oNoteRect.BorderBrush = new SolidColorBrush(Color.FromArgb(bAlfa, (byte)(oTrckData._iDrawR - 80 - iTonality), (byte)(oTrckData._iDrawG - 80 - iTonality), (byte)(oTrckData._iDrawB - 80 - iTonality)));

            // Move outlines take precedence over the selected state: track colour at alpha 100.
            // The selected fill uses the border shade at alpha 180, and unselected notes use the
            // track colour. Example: a red component of 200 in dark mode gives border 90, selected
            // fill 90 and normal fill 170.
            if (isMove)
            {
                oNoteRect.Background = new SolidColorBrush(Color.FromArgb(100, (byte)oTrckData._iDrawR, (byte)oTrckData._iDrawG, (byte)oTrckData._iDrawB));
            }
            else if (isSelect)
            {
                oNoteRect.Background = new SolidColorBrush(Color.FromArgb(180, (byte)(oTrckData._iDrawR - 80 - iTonality), (byte)(oTrckData._iDrawG - 80 - iTonality), (byte)(oTrckData._iDrawB - 80 - iTonality)));
            }
            else
            {
                oNoteRect.Background = new SolidColorBrush(Color.FromArgb(bAlfa, (byte)(oTrckData._iDrawR - iTonality), (byte)(oTrckData._iDrawG - iTonality), (byte)(oTrckData._iDrawB - iTonality)));
            }
        }

        /// <summary>
        /// Paste ComDatas._oClipboardData._oMidEvntList to specified Data. 
        /// </summary>
        /// <param name="oNewMidTrckData">Track data</param>
        public void paste(DawTrckData oNewMidTrckData)
        {
            // Shifts every clipboard event by the distance from the clipboard's start time to the
            // cursor. Example: cursor 1920 and clipboard start 480 move each event 1440 ticks
            // later; for a NoteOn its note-off moves with it, so the length is kept.
            long lDiffTime = this._lCursorTimeP - ComDatas._oClipboardData._lStartTime;

            List<MidEvntData> oMEvntLstDo = new List<MidEvntData>();
            List<MidEvntData> oMEvntLstUndo = new List<MidEvntData>();
            List<DawTrckData> oDTrckLst = new List<DawTrckData>();
            List<DawTrckData> oDTrckLstUpdate = new List<DawTrckData>();

            // Clipboard events become the undo list and their shifted copies the do list; the
            // clipboard events themselves are not changed.
            foreach (MidEvntData oMidEvntDataE in ComDatas._oClipboardData._oMidEvntList)
            {
                oMEvntLstUndo.Add(oMidEvntDataE);
                oDTrckLstUpdate.Add(oMidEvntDataE._oTrckData);

                MidEvntData oMidEvntDataN = null;
                // Each event gets a new object of its own class bound to this file, and copy then
                // fills in its contents before the time is shifted.
                switch (oMidEvntDataE._enEvntType)
                {
                    case MidDefs.EnEvntType.EnEvntType_Meta:
                        oMidEvntDataN = new MidMetaData(this._oDawFile);
                        break;
                    case MidDefs.EnEvntType.EnEvntType_Sys:
                        oMidEvntDataN = new MidSysData(this._oDawFile);
                        break;
                    case MidDefs.EnEvntType.EnEvntType_Channel:
                        oMidEvntDataN = new MidChannelData(this._oDawFile);
                        break;
                }
                oMidEvntDataN.copy(oMidEvntDataE);

                oMidEvntDataN._lTime = oMidEvntDataN._lTime + lDiffTime;
                if (oMidEvntDataN._enEvntType == MidDefs.EnEvntType.EnEvntType_Channel && ((MidChannelData)oMidEvntDataN)._enChType == MidDefs.EnChType.EnChType_NoteOn)
                {
                    ((MidChannelData)oMidEvntDataN)._oMidOffChannelData._lTime = ((MidChannelData)oMidEvntDataN)._oMidOffChannelData._lTime + lDiffTime;
                }
                oMEvntLstDo.Add(oMidEvntDataN);

                // With a target track, every copy goes to that track and takes its channel number,
                // note-off included. Without one, each copy goes back to the track its clipboard
                // event came from.
                if (oNewMidTrckData != null)
                {
                    oDTrckLst.Add(oNewMidTrckData);

                    if (oMidEvntDataN._enEvntType == MidDefs.EnEvntType.EnEvntType_Channel)
                    {
                        ((MidChannelData)oMidEvntDataN)._usChannelNo = oNewMidTrckData._usChannelNo;
                    }
                    if (oMidEvntDataN._enEvntType == MidDefs.EnEvntType.EnEvntType_Channel && ((MidChannelData)oMidEvntDataN)._enChType == MidDefs.EnChType.EnChType_NoteOn)
                    {
                        ((MidChannelData)oMidEvntDataN)._oMidOffChannelData._usChannelNo = oNewMidTrckData._usChannelNo;
                    }
                }
                else
                {
                    oDTrckLst.Add(oMidEvntDataE._oTrckData);
                }
            }

            // Do replaces oMEvntLstUndo with oMEvntLstDo on the listed tracks. Undo swaps the two
            // lists and uses the clipboard events' own tracks.
            delegateSetMidEvntList del = new delegateSetMidEvntList(ComDatas.doSetMidEvntList);
            object[] oParamDo = { oDTrckLst, oMEvntLstUndo, oMEvntLstDo, true, false, true };
            object[] oParamUndo = { oDTrckLstUpdate, oMEvntLstDo, oMEvntLstUndo, true, true, false };
            ComDatas.Do(del, oParamDo, del, oParamUndo, MidDefs.DF_DO_MIDI_EVNT_PASTE);
        }

        /// <summary>
        /// Deletes the whole selection, including events that are not notes. The do list is null,
        /// so do removes the events; undo passes them back as the list to add.
        /// </summary>
        public void delete(string sDoStr)
        {
            List<MidEvntData> oMEvntLstUndo = new List<MidEvntData>();
            List<DawTrckData> oDTrckLst = new List<DawTrckData>();
            foreach (ComSelectDatas.StSelectData oSelectData in this._oParent._oSelectDatas._oSelectList)
            {
                oMEvntLstUndo.Add(oSelectData._oMidEvntData);
                oDTrckLst.Add(oSelectData._oMidEvntData._oTrckData);
            }

            // An empty selection records no undo entry.
            if (this._oParent._oSelectDatas._oSelectList.Count != 0)
            {
                delegateSetMidEvntList del = new delegateSetMidEvntList(ComDatas.doSetMidEvntList);
                object[] oParamDo = { oDTrckLst, oMEvntLstUndo, null, false, true, false };
                object[] oParamUndo = { oDTrckLst, null, oMEvntLstUndo, true, false, true };
                ComDatas.Do(del, oParamDo, del, oParamUndo, sDoStr);
            }
        }

        /// <summary>
        /// Operate octave edit mode
        /// </summary>
        /// <param name="isCopy">Is copy the note</param>
        /// <param name="isUp">Is change up an octave</param>
        private void setOctaveEdit(bool isCopy, bool isUp)
        {
            // Builds a copy of each selected NoteOn and its note-off shifted 12 semitones up or
            // down. Move and copy build the same lists and differ only in the label and in the one
            // flag that isCopy switches in each parameter array.
            try
            {
                List<MidEvntData> oMEvntLstUndo = new List<MidEvntData>();
                List<MidEvntData> oMEvntLstDo = new List<MidEvntData>();
                List<DawTrckData> oDTrckLst = new List<DawTrckData>();
                foreach (ComSelectDatas.StSelectData oSelectData in this._oParent._oSelectDatas._oSelectList)
                {
                    if (oSelectData._oMidEvntData._enEvntType == MidDefs.EnEvntType.EnEvntType_Channel && ((MidChannelData)oSelectData._oMidEvntData)._enChType == MidDefs.EnChType.EnChType_NoteOn)
                    {
                        oMEvntLstUndo.Add(oSelectData._oMidEvntData);

                        MidChannelData oMidChannelData = new MidChannelData(this._oDawFile);
                        oMidChannelData.copy(oSelectData._oMidEvntData);

                        // setCopyCutEnabled enables these items only when every selected note
                        // stays within 0 to 127 after the shift. Example: 60 becomes 72 going up
                        // or 48 going down.
                        if (isUp)
                        {
                            oMidChannelData._usNote = (ushort)(oMidChannelData._usNote + 12);
                            oMidChannelData._oMidOffChannelData._usNote = (ushort)(oMidChannelData._oMidOffChannelData._usNote + 12);
                        }
                        else
                        {
                            oMidChannelData._usNote = (ushort)(oMidChannelData._usNote - 12);
                            oMidChannelData._oMidOffChannelData._usNote = (ushort)(oMidChannelData._oMidOffChannelData._usNote - 12);
                        }

                        oMEvntLstDo.Add(oMidChannelData);
                        oDTrckLst.Add(oSelectData._oMidEvntData._oTrckData);
                    }
                }

                string sDoStr = "";
                if (isCopy)
                {
                    sDoStr = MidDefs.DF_DO_NOTE_COPY;
                }
                else
                {
                    sDoStr = MidDefs.DF_DO_NOTE_MOVE;
                }
                delegateSetMidEvntList del = new delegateSetMidEvntList(ComDatas.doSetMidEvntList);
                object[] oParamDo = { oDTrckLst, oMEvntLstUndo, oMEvntLstDo, true, (isCopy ? false : true), true };
                object[] oParamUndo = { oDTrckLst, oMEvntLstDo, oMEvntLstUndo, true, true, (isCopy ? false : true) };
                ComDatas.Do(del, oParamDo, del, oParamUndo, sDoStr);
            }
            catch (Exception oException)
            {
                ComOperation.exception(oException);
            }
        }

        /// <summary>
        /// Make one note from plural notes.
        /// </summary>
        private void setSelectNoteTai()
        {
            // Merges the selected NoteOns into one note: a copy of the first note in selection
            // order, stretched from the earliest start to the latest note-off. Example: notes at
            // 0-480 and 480-960 become one note at 0-960 with the first note's other values.
            try
            {
                List<MidEvntData> oMEvntLstUndo = new List<MidEvntData>();
                List<MidEvntData> oMEvntLstDo = new List<MidEvntData>();
                List<DawTrckData> oDTrckLstUndo = new List<DawTrckData>();
                List<DawTrckData> oDTrckLstDo = new List<DawTrckData>();
                bool isFirst = true;
                MidChannelData oMidChannelData = null;
                long lStartTime = 0;
                long lEndTime = 0;
                foreach (ComSelectDatas.StSelectData oSelectData in this._oParent._oSelectDatas._oSelectList)
                {
                    if (oSelectData._oMidEvntData._enEvntType == MidDefs.EnEvntType.EnEvntType_Channel && ((MidChannelData)oSelectData._oMidEvntData)._enChType == MidDefs.EnChType.EnChType_NoteOn)
                    {
                        // Every merged note is removed on do, while only the first note's track
                        // receives the new note; the list names follow the undo direction.
                        oMEvntLstUndo.Add(oSelectData._oMidEvntData);
                        oDTrckLstDo.Add(oSelectData._oMidEvntData._oTrckData);

                        // The first note supplies the copy and the starting bounds; the checks
                        // below widen the bounds with every note, the first included.
                        if (isFirst)
                        {
                            oMidChannelData = new MidChannelData(this._oDawFile);
                            oMidChannelData.copy(oSelectData._oMidEvntData);
                            oDTrckLstUndo.Add(oSelectData._oMidEvntData._oTrckData);
                            lStartTime = oSelectData._oMidEvntData._lTime;
                            lEndTime = ((MidChannelData)oSelectData._oMidEvntData)._oMidOffChannelData._lTime;
                            isFirst = false;
                        }

                        if (oSelectData._oMidEvntData._lTime < lStartTime)
                        {
                            lStartTime = oSelectData._oMidEvntData._lTime;
                        }

                        if (((MidChannelData)oSelectData._oMidEvntData)._oMidOffChannelData._lTime > lEndTime)
                        {
                            lEndTime = ((MidChannelData)oSelectData._oMidEvntData)._oMidOffChannelData._lTime;
                        }
                    }
                }

                oMidChannelData._lTime = lStartTime;
                oMidChannelData._oMidOffChannelData._lTime = lEndTime;
                oMEvntLstDo.Add(oMidChannelData);

                delegateSetMidEvntList del = new delegateSetMidEvntList(ComDatas.doSetMidEvntList);
                object[] oParamDo = { oDTrckLstUndo, oMEvntLstUndo, oMEvntLstDo, true, true, true };
                object[] oParamUndo = { oDTrckLstDo, oMEvntLstDo, oMEvntLstUndo, true, true, true };
                ComDatas.Do(del, oParamDo, del, oParamUndo, MidDefs.DF_DO_NOTE_EDIT);
            }
            catch (Exception oException)
            {
                ComOperation.exception(oException);
            }
        }

        /// <summary>
        /// Opens the data form for the first selected NoteOn only; the menu item is enabled only
        /// when exactly one is selected.
        /// </summary>
        private void setNoteEdit()
        {
            foreach (ComSelectDatas.StSelectData oSelectData in this._oParent._oSelectDatas._oSelectList)
            {
                if (oSelectData._oMidEvntData._enEvntType == MidDefs.EnEvntType.EnEvntType_Channel && ((MidChannelData)oSelectData._oMidEvntData)._enChType == MidDefs.EnChType.EnChType_NoteOn)
                {
                    this._oParent.showNewDataForm(oSelectData._oMidEvntData._oTrckData, oSelectData._oMidEvntData);
                    break;
                }
            }
        }

        /// <summary>
        /// Insert or delete selected time. It move backward or forward measure 
        /// </summary>
        /// <param name="iType">1:insert, 2:delete</param>
        private void setInsDelTime(int iType)
        {
            // Both area edges are converted to ticks and rounded with ComUtil.roundInputTimeUnit
            // to the input unit. ComDatas.InsDelTime receives the start and the length for the
            // selected tracks.
            long lTimeBegin = ComUtil.roundInputTimeUnit(this.getTimeFromXPosition(this._oSelectAreaThick.Left), this._iInputTimeUnit);
            long lTimeEnd = ComUtil.roundInputTimeUnit(this.getTimeFromXPosition(this._oSelectAreaThick.Right), this._iInputTimeUnit);

            ComDatas.InsDelTime(iType, lTimeBegin, lTimeEnd - lTimeBegin, this._oSelectTrckNoList);
        }

        private void canvasNoteMouseDownInPen(MouseButtonEventArgs e)
        {
            // Pen click: the time under the pointer is moved onto the input-unit grid and the row
            // under the pointer chooses the note. A note one unit long at velocity 100 is then
            // added with undo and sounded.
            this._oClickCanvasNotePoint = e.GetPosition(this._oCanvas);
            long lTime = this.getTimeFromXPosition(this._oClickCanvasNotePoint.X);
            // Half a key height is subtracted before rounding, so Math.Round returns the row the
            // point lies in, clamped to 0 to 127. Example: header 20, key height 12, scroll 0, y
            // 26 gives 127 - 0 / 12 = 127; y 33 gives 127 - 7 / 12 = 126.42, rounded 126.
            ushort usNote = (ushort)Math.Max(0, Math.Min(127, Math.Round(127 - (this._oClickCanvasNotePoint.Y - this._dKeyHeight / 2 + this._oScrollBarV.Value - this._dKeyTopHeaderHeight) / this._dKeyHeight)));

            // If rounding moved the time past the click, one unit is taken off so the note starts
            // at or before the click. For example, with unit 120, if 190 rounds to 240 the note
            // spans 120 to 240.
            long lTimeLeft = ComUtil.roundInputTimeUnit(lTime, this._iInputTimeUnit);
            if (lTimeLeft > lTime)
            {
                lTimeLeft = lTimeLeft - this._iInputTimeUnit;
            }
            long lTimeRight = lTimeLeft + this._iInputTimeUnit;
            DawTrckData oTrackData = this._oDawFile.getTrckData(this._oSelectTrckNoList[0]);

            // The track's channel number is used as it is here, unlike the keyboard preview.
            this._oMidClickChannelData = DawTrckData.makeNoteData(ComDatas._oDawFile, lTimeLeft, lTimeRight, oTrackData._usChannelNo, usNote, 100);

            delegateSetMidEvnt del = new delegateSetMidEvnt(ComDatas.doSetMidEvnt);
            object[] oParamDo = { oTrackData, null, this._oMidClickChannelData };
            object[] oParamUndo = { oTrackData, this._oMidClickChannelData, null };
            // _oMidClickChannelData is kept after the undo entry is recorded, so mouse up can send
            // the note-off for this sound.
            ComDatas.Do(del, oParamDo, del, oParamUndo, MidDefs.DF_DO_NOTE_ADD2);

            ComDatas._oPlayControlMgr.sendMidEvnt(this._oMidClickChannelData);
        }

        /// <summary>
        /// Mouse down method of note canvas area.
        /// </summary>
        /// <param name="listView">ListView</param>
        /// <param name="isDetail">Is detail area</param>
        /// <param name="e">Mouse event argments</param>
        protected void canvasNoteMouseDown(ListView listView, bool isDetail, MouseButtonEventArgs e)
        {
            // Right-button presses return at once and leave the selection and drag state as they
            // are.
            if (e.RightButton == MouseButtonState.Pressed)
            {
                return;
            }

            // Capturing lets moves outside the canvas still arrive, which the auto-scroll depends
            // on. Focus lets the canvas key handlers receive arrow keys.
            this._oCanvas.CaptureMouse();
            this._oCanvas.Focus(); // for keypad operate 

            // Removes the previous selection area; a new one appears only if this press turns into
            // a drag over empty space.
            this._oCanvas.Children.Remove(this._oSelectAreaRect);
            this._isSelectAreaAdd = false;

            if (this._enEditMode == EnEditMode.EnEditMode_Pen)
            {
                this.canvasNoteMouseDownInPen(e);
                return;
            }

            this._oClickCanvasNotePoint = e.GetPosition(this._oCanvas);
            // The press also sets the play cursor. In the overview the click x is then moved onto
            // the cursor's time, so drags there start from the cursor position.
            this.showCursor(this._oClickCanvasNotePoint);

            if (!isDetail)
            {
                this._oClickCanvasNotePoint.X = this.getXPositionFromTime(this._lCursorTimeP);
            }

            this._oLastCanvasNotePoint = this._oClickCanvasNotePoint;

            this._oClickNoteRect = null;
            if (isDetail)
            {
                // Hit test from the end of the list, so the topmost rectangle wins; points on an
                // edge count as inside.
                for (int iL = this._oNoteRectList.Count - 1; iL >= 0; iL--)
                {
                    Label oNoteRectL = this._oNoteRectList[iL];
                    if (oNoteRectL.Margin.Left <= this._oClickCanvasNotePoint.X)
                    {
                        if (oNoteRectL.Margin.Top <= this._oClickCanvasNotePoint.Y)
                        {
                            if ((oNoteRectL.Margin.Left + oNoteRectL.Width) >= this._oClickCanvasNotePoint.X)
                            {
                                if ((oNoteRectL.Margin.Top + oNoteRectL.Height) >= this._oClickCanvasNotePoint.Y)
                                {
                                    this._oClickNoteRect = oNoteRectL;
                                    break;
                                }
                            }
                        }
                    }
                }
            }

            if (this._oClickNoteRect == null)
            {
                // Empty space: in the detail view a press in the header strip selects whole keys
                // (time only), and a press below it starts a box over keys and time. The overview
                // always selects whole keys.
                if (isDetail)
                {
                    if (this._oClickCanvasNotePoint.Y < this._dKeyTopHeaderHeight)
                    {
                        this._enSelectAreaType = EnSelectAreaType.EnSelectAreaType_KeyAll;
                    }
                    else
                    {
                        this._enSelectAreaType = EnSelectAreaType.EnSelectAreaType_KeyPart;
                    }
                }
                else
                {
                    this._enSelectAreaType = EnSelectAreaType.EnSelectAreaType_KeyAll;
                }

                // A new area starts at zero size; a click without a drag therefore covers no time
                // and selects nothing at mouse up.
                this._oSelectAreaThick = new Thickness();

                //// for adding group
                if (Keyboard.Modifiers == ModifierKeys.Shift && isDetail != false)
                {
                    // Shift-click in the detail view keeps the first anchor: the Last values are
                    // filled only while unset, then the new click replaces the current pair, so
                    // repeated Shift-clicks span from the same anchor. The note is fractional
                    // here, from the same row formula as the pen click without rounding.
                    if (this._lLastClickTime == -1)
                    {
                        this._lLastClickTime = this._lClickTime;
                    }
                    if (this._dLastClickNote == -1)
                    {
                        this._dLastClickNote = this._dClickNote;
                    }

                    this._lClickTime = this.getTimeFromXPosition(this._oClickCanvasNotePoint.X);
                    this._dClickNote = (double)(127 - (this._oClickCanvasNotePoint.Y - this._dKeyHeight / 2 + this._oScrollBarV.Value - this._dKeyTopHeaderHeight) / this._dKeyHeight);
                }
                else if (isDetail)
                {
                    // A plain click clears the anchor and records this click as the start of a
                    // later Shift range.
                    this._lLastClickTime = -1;
                    this._dLastClickNote = -1;
                    this._lClickTime = this.getTimeFromXPosition(this._oClickCanvasNotePoint.X);
                    this._dClickNote = (double)(127 - (this._oClickCanvasNotePoint.Y - this._dKeyHeight / 2 + this._oScrollBarV.Value - this._dKeyTopHeaderHeight) / this._dKeyHeight);
                }
            }
            else
            {
                // Clicking a note sounds it; mouse up sends the note-off.
                this._oMidClickChannelData = this._oDFDataMap.getMidChannelDataFromNoteRectMap(this._oClickNoteRect);
                ComDatas._oPlayControlMgr.sendMidEvnt(this._oMidClickChannelData);

                //// for adding group
                if (Keyboard.Modifiers == ModifierKeys.Shift)
                {
                    // Shift on a note updates the anchor in the same way, using the note's exact
                    // start time and pitch.
                    if (this._lLastClickTime == -1)
                    {
                        this._lLastClickTime = this._lClickTime;
                    }
                    if (this._dLastClickNote == -1)
                    {
                        this._dLastClickNote = this._dClickNote;
                    }

                    this._lClickTime = this._oMidClickChannelData._lTime;
                    this._dClickNote = this._oMidClickChannelData._usNote;
                }
                else
                {
                    this._lLastClickTime = -1;
                    this._dLastClickNote = -1;
                    this._lClickTime = this._oMidClickChannelData._lTime;
                    this._dClickNote = this._oMidClickChannelData._usNote;
                }

                // Ctrl toggles the note. An already selected note is only flagged here and is
                // removed at mouse up if no drag happened, so Ctrl-dragging a selected group still
                // works. An unselected note is added at once.
                if (Keyboard.Modifiers == ModifierKeys.Control)
                {
                    if (this._oParent._oSelectDatas.isContainEvntData(this._oMidClickChannelData))
                    {
                        this._oParent._oSelectDatas.setCtrlClearFlg(this._oMidClickChannelData, true);
                    }
                    else
                    {
                        this._oParent._oSelectDatas.add(this._oMidClickChannelData);

                        this.setColorNoteRect(this._oMidClickChannelData._oTrckData, this._oClickNoteRect, true, false, false);

                        if (listView != null)
                        {
                            listView.SelectedItems.Add(this._oMidClickChannelData._oDFMidEvntData);
                        }
                    }
                }
                else
                {
                    // A plain click on an unselected note replaces the selection. On an already
                    // selected note the selection stays, so the whole group can be dragged.
                    if (!this._oParent._oSelectDatas.isContainEvntData(this._oMidClickChannelData))
                    {
                        this.selectClearNoteRect(false);
                        this._oParent._oSelectDatas.clear();
                        if (listView != null)
                        {
                            listView.SelectedItems.Clear();
                        }

                        this._oParent._oSelectDatas.add(this._oMidClickChannelData);

                        this.setColorNoteRect(this._oMidClickChannelData._oTrckData, this._oClickNoteRect, true, false, false);

                        if (listView != null)
                        {
                            listView.SelectedItems.Add(this._oMidClickChannelData._oDFMidEvntData);
                            listView.ScrollIntoView(this._oMidClickChannelData._oDFMidEvntData);
                        }
                    }
                }
            }

            // The menu items are refreshed to match the new selection.
            this._oParent.setParentCopyCutEnabled();
        }

        /// <summary>
        /// Mouse move method of note canvas area.
        /// </summary>
        /// <param name="isDetail">Is detail area</param>
        /// <param name="e">Mouse event argments</param>
        protected void canvasNoteMouseMove(bool isDetail, MouseEventArgs e)
        {
            // In Pen mode moves only show the pen cursor; nothing is dragged or selected.
            Point oCanvasNotePoint = e.GetPosition(this._oCanvas);
            if (this._enEditMode == EnEditMode.EnEditMode_Pen)
            {
                this._oCanvas.Cursor = Cursors.Pen;
                return;
            }

            // Left drag: first checks whether the pointer is outside the canvas in a direction
            // that can scroll, then updates either the selection area or the note positions, and
            // finally starts or stops the auto-scroll timer.
            if (e.LeftButton == MouseButtonState.Pressed && e.RightButton == MouseButtonState.Released)
            {
                bool isTimer = false;
                // Left scrolling needs a scroll value above 0. Right scrolling has no limit,
                // because the tick handler raises Maximum. Up and down scrolling apply only to
                // KeyPart areas and note drags, with the header line as the top edge.
                if (oCanvasNotePoint.X < 0)
                {
                    if (this._oScrollBarH.Value > 0)
                    {
                        isTimer = true;
                        this._enMoveTimerDirect = EnMoveDirection.EnMoveDirection_Left;
                    }
                }
                else if (oCanvasNotePoint.X > this._oCanvas.ActualWidth)
                {
                    isTimer = true;
                    this._enMoveTimerDirect = EnMoveDirection.EnMoveDirection_Right;
                }
                else if (this._enSelectAreaType != EnSelectAreaType.EnSelectAreaType_KeyAll && oCanvasNotePoint.Y < this._dKeyTopHeaderHeight)
                {
                    if (this._oScrollBarV.Value > 0)
                    {
                        isTimer = true;
                        this._enMoveTimerDirect = EnMoveDirection.EnMoveDirection_Top;
                    }
                }
                else if (this._enSelectAreaType != EnSelectAreaType.EnSelectAreaType_KeyAll && oCanvasNotePoint.Y > this._oCanvas.ActualHeight)
                {
                    if (this._oScrollBarV.Value < this._oScrollBarV.Maximum)
                    {
                        isTimer = true;
                        this._enMoveTimerDirect = EnMoveDirection.EnMoveDirection_Bottom;
                    }
                }

                // Rubber band: left and right are ordered from the press x and the pointer x.
                // KeyPart orders top and bottom the same way, and other area types span the full
                // canvas height.
                if (!isTimer && this._oClickNoteRect == null)
                {
                    if (this._oClickCanvasNotePoint.X > oCanvasNotePoint.X)
                    {
                        this._oSelectAreaThick.Left = oCanvasNotePoint.X;
                        this._oSelectAreaThick.Right = this._oClickCanvasNotePoint.X;
                    }
                    else
                    {
                        this._oSelectAreaThick.Left = this._oClickCanvasNotePoint.X;
                        this._oSelectAreaThick.Right = oCanvasNotePoint.X;
                    }

                    if (this._enSelectAreaType == EnSelectAreaType.EnSelectAreaType_KeyPart)
                    {
                        if (this._oClickCanvasNotePoint.Y > oCanvasNotePoint.Y)
                        {
                            this._oSelectAreaThick.Top = oCanvasNotePoint.Y;
                            this._oSelectAreaThick.Bottom = this._oClickCanvasNotePoint.Y;
                        }
                        else
                        {
                            this._oSelectAreaThick.Top = this._oClickCanvasNotePoint.Y;
                            this._oSelectAreaThick.Bottom = oCanvasNotePoint.Y;
                        }
                    }
                    else
                    {
                        this._oSelectAreaThick.Top = 0;
                        this._oSelectAreaThick.Bottom = this._oCanvas.ActualHeight;
                    }
                    // Repaints so the area follows the pointer.
                    this.paintNoteCanvas();
                }
                else if (!isTimer && this._oClickNoteRect != null)
                {
                    //: make movingnote list
                    if (this._oDFDataMap._oMoveNoteRectList.Count == 0)
                    {
                        // First drag event after pressing a note: each selected NoteOn gets a copy
                        // to move, along with its original and its current pixel rectangle. Notes
                        // without a drawn rectangle get an empty one; the move and limit loops
                        // ignore them, but mouse up still moves them by the drag offsets.
                        foreach (ComSelectDatas.StSelectData oSelectData in this._oParent._oSelectDatas._oSelectList)
                        {
                            if (oSelectData._oMidEvntData._enEvntType == MidDefs.EnEvntType.EnEvntType_Channel && ((MidChannelData)oSelectData._oMidEvntData)._enChType == MidDefs.EnChType.EnChType_NoteOn)
                            {
                                Label oRect = this._oDFDataMap.getNoteRectFormNoteRectMap((MidChannelData)oSelectData._oMidEvntData);

                                MidChannelData oMidChannelData = new MidChannelData(this._oDawFile);
                                oMidChannelData.copy((MidChannelData)oSelectData._oMidEvntData);
                                MidChannelData oMidChannelDataL = (MidChannelData)oSelectData._oMidEvntData;

                                // Copy mode needs Ctrl and no edge resize. It is decided once per
                                // drag, while this list is being built.
                                if (this._enSizeWECursorDirect != EnMoveDirection.EnMoveDirection_None || Keyboard.Modifiers != ModifierKeys.Control)
                                {
                                    this._isMoveNoteCopy = false;
                                }
                                else
                                {
                                    this._isMoveNoteCopy = true;
                                }

                                if (oRect != null)
                                {
                                    // The rectangle is rebuilt from the label's margin and size as
                                    // left, top, right and bottom pixels.
                                    Thickness oNoteThickness = new Thickness((double)oRect.Margin.Left, (double)oRect.Margin.Top, (double)(oRect.Margin.Left + oRect.Width), (double)(oRect.Margin.Top + oRect.Height));
                                    this._oDFDataMap.addStMoveNoteRectMap(oMidChannelData, oMidChannelDataL, oNoteThickness);
                                }
                                else
                                {
                                    this._oDFDataMap.addStMoveNoteRectMap(oMidChannelData, oMidChannelDataL, new Thickness());
                                }
                            }
                        }
                    }

                    // Only the distance since the previous event is applied, because the
                    // rectangles already include earlier moves.
                    double dLeftD = oCanvasNotePoint.X - this._oLastCanvasNotePoint.X;
                    double dTopD = oCanvasNotePoint.Y - this._oLastCanvasNotePoint.Y;

                    this._oLastCanvasNotePoint = oCanvasNotePoint;

                    for (int iL = 0; iL < this._oDFDataMap._oMoveNoteRectList.Count; iL++)
                    {
                        DFDataMap.StMoveNoteRectMap oMapE = this._oDFDataMap._oMoveNoteRectList[iL];

                        // Check pass: if any note would reach zero or negative width, move before
                        // time 0, move above the top key row, or go below the bottom at maximum
                        // scroll, both deltas are set to zero so the selection moves as a unit or
                        // not at all.
                        if (oMapE._oNoteThickness.Right - oMapE._oNoteThickness.Left > 0 && oMapE._oNoteThickness.Bottom - oMapE._oNoteThickness.Top > 0)
                        {
                            double dDiffKeyLeft = oMapE._oNoteThickness.Left;
                            double dDiffKeyTop = oMapE._oNoteThickness.Top;
                            double dDiffKeyRight = oMapE._oNoteThickness.Right;
                            double dDiffKeyBottom = oMapE._oNoteThickness.Bottom;

                            if (this._enSizeWECursorDirect != EnMoveDirection.EnMoveDirection_None)
                            {
                                if (this._enSizeWECursorDirect == EnMoveDirection.EnMoveDirection_Left)
                                {
                                    dDiffKeyLeft = dDiffKeyLeft + dLeftD;
                                }
                                else
                                {
                                    dDiffKeyRight = dDiffKeyRight + dLeftD;
                                }
                            }
                            else
                            {
                                dDiffKeyLeft = dDiffKeyLeft + dLeftD;
                                dDiffKeyRight = dDiffKeyRight + dLeftD;

                                dDiffKeyTop = dDiffKeyTop + dTopD;
                                dDiffKeyBottom = dDiffKeyBottom + dTopD;
                            }

                            if (dDiffKeyLeft >= dDiffKeyRight)
                            {
                                dLeftD = 0;
                                dTopD = 0;
                            }
                            if (this._oScrollBarH.Value + dDiffKeyLeft < 0)
                            {
                                dLeftD = 0;
                                dTopD = 0;
                            }
                            if ((this._oScrollBarV.Value + dDiffKeyTop - _dKeyTopHeaderHeight) < 0)
                            {
                                dLeftD = 0;
                                dTopD = 0;
                            }
                            if (this._oScrollBarV.Value == this._oScrollBarV.Maximum && dDiffKeyBottom > this._oCanvas.ActualHeight)
                            {
                                dLeftD = 0;
                                dTopD = 0;

                            }
                        }
                        // Stops checking once the move has been cancelled.
                        if (dLeftD == 0 && dTopD == 0)
                        {
                            break;
                        }
                    }

                    if (!isTimer)
                    {
                        if (dLeftD != 0 || dTopD!=0)
                        {
                            // Apply pass: every rectangle gets the delta. The drag totals are
                            // added only once, on the first valid rectangle, since they describe
                            // the whole drag and not each note.
                            bool isFirst = true;
                            for (int iL = 0; iL < this._oDFDataMap._oMoveNoteRectList.Count; iL++)
                            {
                                DFDataMap.StMoveNoteRectMap oMapE = this._oDFDataMap._oMoveNoteRectList[iL];

                                if (oMapE._oNoteThickness.Right - oMapE._oNoteThickness.Left > 0 && oMapE._oNoteThickness.Bottom - oMapE._oNoteThickness.Top > 0)
                                {
                                    double dLeft = oMapE._oNoteThickness.Left;
                                    double dTop = oMapE._oNoteThickness.Top;
                                    double dRight = oMapE._oNoteThickness.Right;
                                    double dBottom = oMapE._oNoteThickness.Bottom;

                                    if (this._enSizeWECursorDirect != EnMoveDirection.EnMoveDirection_None)
                                    {
                                        if (this._enSizeWECursorDirect == EnMoveDirection.EnMoveDirection_Left)
                                        {
                                            dLeft = dLeft + dLeftD;
                                            if (isFirst)
                                            {
                                                this._dNoteMoveLeft = this._dNoteMoveLeft + dLeftD;
                                            }
                                        }
                                        else
                                        {
                                            dRight = dRight + dLeftD;
                                            if (isFirst)
                                            {
                                                this._dNoteMoveRight = this._dNoteMoveRight + dLeftD;
                                            }
                                        }
                                    }
                                    else
                                    {
                                        dLeft = dLeft + dLeftD;
                                        dRight = dRight + dLeftD;

                                        dTop = dTop + dTopD;
                                        dBottom = dBottom + dTopD;

                                        if (isFirst)
                                        {
                                            this._dNoteMoveLeft = this._dNoteMoveLeft + dLeftD;
                                            this._dNoteMoveRight = this._dNoteMoveRight + dLeftD;

                                            this._dNoteMoveY = this._dNoteMoveY + dTopD;
                                        }
                                    }

                                    oMapE._oNoteThickness.Left = dLeft;
                                    oMapE._oNoteThickness.Right = dRight;

                                    oMapE._oNoteThickness.Top = dTop;
                                    oMapE._oNoteThickness.Bottom = dBottom;

                                    this._oDFDataMap._oMoveNoteRectList[iL] = oMapE;

                                    isFirst = false;
                                }
                            }

                            this.paintNoteCanvas();
                        }
                    }
                }
                // Outside the canvas a 100 ms timer keeps scrolling even while the mouse is still.
                // Each further move restarts its interval, and moving back inside stops it and
                // discards it.
                if (isTimer)
                {
                    if (this._oMoveTimer != null)
                    {
                        this._oMoveTimer.Stop();
                        this._oMoveTimer.Start();
                    }
                    else if (this._oMoveTimer == null)
                    {
                        this._oMoveTimer = new DispatcherTimer();
                        this._oMoveTimer.Tick += new EventHandler(this.dispatcherTimer_Tick);
                        this._oMoveTimer.Interval = new TimeSpan(0, 0, 0, 0, 100);
                        this._oMoveTimer.Start();
                    }
                }
                else
                {
                    if (this._oMoveTimer != null)
                    {
                        this._oMoveTimer.Stop();
                        this._oMoveTimer = null;
                    }
                }
            }
            else if (isDetail && e.LeftButton == MouseButtonState.Released && e.RightButton == MouseButtonState.Released)
            {
                // Hover in the detail view with no button pressed chooses the cursor and the
                // resize edge. The outer tenth of a note's width at either end shows the resize
                // cursor and sets Left or Right; the middle clears it. Example: a note at x 200
                // with width 100 resizes on the left below 210 and on the right above 290.
                Label oNoteRectHit = null;
                for (int iL = this._oNoteRectList.Count - 1; iL >= 0; iL--)
                {
                    Label oNoteRectL = this._oNoteRectList[iL];
                    if (oNoteRectL.Margin.Left <= oCanvasNotePoint.X)
                    {
                        if (oNoteRectL.Margin.Top <= oCanvasNotePoint.Y)
                        {
                            if ((oNoteRectL.Margin.Left + oNoteRectL.Width) >= oCanvasNotePoint.X)
                            {
                                if ((oNoteRectL.Margin.Top + oNoteRectL.Height) >= oCanvasNotePoint.Y)
                                {
                                    oNoteRectHit = oNoteRectL;
                                    break;
                                }
                            }
                        }
                    }
                }

                // When rectangles overlap, the topmost one found above decides the cursor.
                if (oNoteRectHit != null)
                {
                    double dWidthUnit = oNoteRectHit.ActualWidth / 10;
                    if (oCanvasNotePoint.X < oNoteRectHit.Margin.Left + dWidthUnit || oCanvasNotePoint.X > oNoteRectHit.Margin.Left + oNoteRectHit.Width - dWidthUnit)
                    {
                        this._oCanvas.Cursor = Cursors.SizeWE;
                    }
                    else
                    {
                        this._oCanvas.Cursor = Cursors.Arrow;
                        this._enSizeWECursorDirect = EnMoveDirection.EnMoveDirection_None;
                    }

                    if (this._oCanvas.Cursor == Cursors.SizeWE)
                    {
                        if (oCanvasNotePoint.X < oNoteRectHit.Margin.Left + dWidthUnit)
                        {
                            this._enSizeWECursorDirect = EnMoveDirection.EnMoveDirection_Left;
                        }
                        else
                        {
                            this._enSizeWECursorDirect = EnMoveDirection.EnMoveDirection_Right;
                        }
                    }
                }
                else
                {
                    // Over empty space the text cursor is shown and any resize edge is cleared.
                    this._oCanvas.Cursor = Cursors.IBeam;
                    this._enSizeWECursorDirect = EnMoveDirection.EnMoveDirection_None;
                }
            }
        }

        /// <summary>
        /// Each tick scrolls 50 px. During area selection the area and the press point move
        /// opposite to the scroll so they stay on the same content. During a note drag the step is
        /// checked against the same limits as mouse move and then added to the drag offsets.
        /// </summary>
        private void dispatcherTimer_Tick(object sender, EventArgs e)
        {
            try
            {
                double dL = 50;

                //// for range area selection mode 
                if (this._enSelectAreaType != EnSelectAreaType.EnSelectAreaType_None)
                {
                    switch (this._enMoveTimerDirect)
                    {
                        case EnMoveDirection.EnMoveDirection_Left:
                            // Scrolling left stops at 0 and shifts by only what remains. Example:
                            // at scroll 30 the area and press point move 30 and the scroll becomes
                            // 0.
                            if (this._oScrollBarH.Value - dL < 0)
                            {
                                this._oSelectAreaThick.Right += this._oScrollBarH.Value;
                                this._oClickCanvasNotePoint.X += this._oScrollBarH.Value;
                                this._oScrollBarH.Value = 0;
                            }
                            else
                            {
                                this._oSelectAreaThick.Right += dL;
                                this._oClickCanvasNotePoint.X += dL;
                                this._oScrollBarH.Value -= dL;
                            }
                            break;

                        case EnMoveDirection.EnMoveDirection_Right:
                            // Maximum is raised when needed, so a selection can extend past the
                            // current end of the scroll range.
                            if (this._oScrollBarH.Value + dL > this._oScrollBarH.Maximum)
                            {
                                this._oScrollBarH.Maximum += dL;
                            }

                            this._oSelectAreaThick.Left -= dL;
                            this._oClickCanvasNotePoint.X -= dL;
                            this._oScrollBarH.Value += dL;
                            break;
                        case EnMoveDirection.EnMoveDirection_Top:
                            // Up and down scroll only when a full 50 px step fits; otherwise the
                            // tick changes nothing.
                            if (this._oScrollBarV.Value - dL > 0)
                            {
                                this._oSelectAreaThick.Bottom += dL;
                                this._oClickCanvasNotePoint.Y += dL;
                                this._oScrollBarV.Value -= dL;
                            }
                            break;

                        case EnMoveDirection.EnMoveDirection_Bottom:
                            if (this._oScrollBarV.Value + dL < this._oScrollBarV.Maximum)
                            {
                                this._oSelectAreaThick.Top -= dL;
                                this._oClickCanvasNotePoint.Y -= dL;
                                this._oScrollBarV.Value += dL;
                            }
                            break;
                    }
                }
                else
                {
                    //: limit condition
                    for (int iL = 0; iL < this._oDFDataMap._oMoveNoteRectList.Count; iL++)
                    {
                        // Note drag: each rectangle is moved 50 px in the scroll direction as a
                        // trial, on the resized edge only when resizing. Any limit hit sets dL to
                        // 0, which cancels the step for every note.
                        DFDataMap.StMoveNoteRectMap oMapE = this._oDFDataMap._oMoveNoteRectList[iL];

                        if (oMapE._oNoteThickness.Right - oMapE._oNoteThickness.Left > 0 && oMapE._oNoteThickness.Bottom - oMapE._oNoteThickness.Top > 0)
                        {
                            double dDiffKeyLeft = oMapE._oNoteThickness.Left;
                            double dDiffKeyTop = oMapE._oNoteThickness.Top;
                            double dDiffKeyRight = oMapE._oNoteThickness.Right;
                            double dDiffKeyBottom = oMapE._oNoteThickness.Bottom;

                            switch (this._enMoveTimerDirect)
                            {
                                case EnMoveDirection.EnMoveDirection_Left:
                                    if (this._enSizeWECursorDirect == EnMoveDirection.EnMoveDirection_Left)
                                    {
                                        dDiffKeyLeft = dDiffKeyLeft - dL;
                                    }
                                    else
                                    {
                                        if (this._enSizeWECursorDirect == EnMoveDirection.EnMoveDirection_Right)
                                        {
                                            dDiffKeyRight = dDiffKeyRight - dL;
                                        }
                                        else
                                        {
                                            dDiffKeyLeft = dDiffKeyLeft - dL;
                                            dDiffKeyRight = dDiffKeyRight - dL;
                                        }
                                    }
                                    break;

                                case EnMoveDirection.EnMoveDirection_Right:
                                    if (this._enSizeWECursorDirect == EnMoveDirection.EnMoveDirection_Left)
                                    {
                                        dDiffKeyLeft = dDiffKeyLeft + dL;
                                    }
                                    else
                                    {
                                        if (this._enSizeWECursorDirect == EnMoveDirection.EnMoveDirection_Right)
                                        {
                                            dDiffKeyRight = dDiffKeyRight + dL;
                                        }
                                        else
                                        {
                                            dDiffKeyLeft = dDiffKeyLeft + dL;
                                            dDiffKeyRight = dDiffKeyRight + dL;
                                        }
                                    }
                                    break;

                                case EnMoveDirection.EnMoveDirection_Top:
                                    dDiffKeyTop = dDiffKeyTop - dL;
                                    dDiffKeyBottom = dDiffKeyBottom - dL;
                                    break;

                                case EnMoveDirection.EnMoveDirection_Bottom:
                                    dDiffKeyTop = dDiffKeyTop + dL;
                                    dDiffKeyBottom = dDiffKeyBottom + dL;
                                    break;
                            }

                            if (dDiffKeyLeft >= dDiffKeyRight)
                            {
                                dL = 0;
                            }
                            if (this._oScrollBarH.Value + dDiffKeyLeft < 0)
                            {
                                dL = 0;
                            }
                            if ((this._oScrollBarV.Value + dDiffKeyTop - _dKeyTopHeaderHeight) < 0)
                            {
                                dL = 0;
                            }
                            if (this._oScrollBarV.Value == this._oScrollBarV.Maximum && dDiffKeyBottom > this._oCanvas.ActualHeight)
                            {
                                dL = 0;

                            }
                        }
                        if (dL == 0 && dL == 0)
                        {
                            break;
                        }
                    }

                    //: limit condition
                    if (this._enSizeWECursorDirect != EnMoveDirection.EnMoveDirection_None)
                    {
                        // While resizing, the fixed edge is pushed opposite to the scroll so it
                        // stays over the same time on screen. Example: scrolling right by 50 moves
                        // Left back by 50, while the dragged edge grows through _dNoteMoveRight.
                        for (int iL = 0; iL < this._oDFDataMap._oMoveNoteRectList.Count; iL++)
                        {
                            DFDataMap.StMoveNoteRectMap oMapE = this._oDFDataMap._oMoveNoteRectList[iL];

                            if (oMapE._oNoteThickness.Right - oMapE._oNoteThickness.Left > 0 && oMapE._oNoteThickness.Bottom - oMapE._oNoteThickness.Top > 0)
                            {
                                switch (this._enMoveTimerDirect)
                                {
                                    case EnMoveDirection.EnMoveDirection_Left:
                                        oMapE._oNoteThickness.Right += dL;
                                        break;
                                    case EnMoveDirection.EnMoveDirection_Right:
                                        oMapE._oNoteThickness.Left -= dL;
                                        break;
                                }
                            }

                            this._oDFDataMap._oMoveNoteRectList[iL] = oMapE;
                        }
                    }

                    // Only an allowed step scrolls the view. The drag offsets get the same 50 px,
                    // so mouse up places the notes where they appear.
                    if (dL != 0)
                    {
                        //: over max value
                        if (this._enMoveTimerDirect == EnMoveDirection.EnMoveDirection_Right && this._oScrollBarH.Value + dL > this._oScrollBarH.Maximum)
                        {
                            // Raising Maximum first lets the value increase past the previous end.
                            this._oScrollBarH.Maximum += dL;
                        }

                        switch (this._enMoveTimerDirect)
                        {
                            case EnMoveDirection.EnMoveDirection_Left:
                                if (this._enSizeWECursorDirect == EnMoveDirection.EnMoveDirection_Left)
                                {
                                    this._dNoteMoveLeft -= dL;
                                }
                                else
                                {
                                    if (this._enSizeWECursorDirect == EnMoveDirection.EnMoveDirection_Right)
                                    {
                                        this._dNoteMoveRight -= dL;
                                    }
                                    else
                                    {
                                        this._dNoteMoveLeft -= dL;
                                        this._dNoteMoveRight -= dL;
                                    }
                                }

                                this._oScrollBarH.Value -= dL;
                                break;

                            case EnMoveDirection.EnMoveDirection_Right:
                                if (this._enSizeWECursorDirect == EnMoveDirection.EnMoveDirection_Left)
                                {
                                    this._dNoteMoveLeft += dL;
                                }
                                else
                                {
                                    if (this._enSizeWECursorDirect == EnMoveDirection.EnMoveDirection_Right)
                                    {
                                        this._dNoteMoveRight += dL;
                                    }
                                    else
                                    {
                                        this._dNoteMoveLeft += dL;
                                        this._dNoteMoveRight += dL;
                                    }
                                }
                                this._oScrollBarH.Value += dL;
                                break;

                            case EnMoveDirection.EnMoveDirection_Top:
                                this._oScrollBarV.Value -= dL;
                                this._dNoteMoveY -= dL;
                                break;

                            case EnMoveDirection.EnMoveDirection_Bottom:
                                this._oScrollBarV.Value += dL;
                                this._dNoteMoveY += dL;
                                break;
                        }
                    }
                }
            }
            catch (Exception oException)
            {
                ComOperation.exception(oException);
            }
        }

        /// <summary>
        /// Mouse up method of note canvas area.
        /// </summary>
        /// <param name="listView">ListView</param>
        /// <param name="isDetail">Is datail area</param>
        /// <param name="e">Mouse event argments</param>
        protected void canvasNoteMouseUp(ListView listView, bool isDetail, MouseButtonEventArgs e)
        {
            // Right-button releases are ignored, matching mouse down.
            if (e.RightButton == MouseButtonState.Pressed)
            {
                return;
            }
            // Any auto-scroll stops when the button is released.
            if (this._oMoveTimer != null)
            {
                this._oMoveTimer.Stop();
                this._oMoveTimer = null;
            }

            // Ends the sound started by a click on a note or a pen note; clearing the field keeps
            // it from being sent twice.
            if (this._oMidClickChannelData != null)
            {
                ComDatas._oPlayControlMgr.sendMidEvnt(this._oMidClickChannelData._oMidOffChannelData);
                this._oMidClickChannelData = null;
            }

            // Pen mode releases capture and skips selection and move handling.
            if (this._enEditMode == EnEditMode.EnEditMode_Pen)
            {
                Mouse.Capture(null);
                return;
            }

            //// range area selection
            if (this._oDFDataMap._oMoveNoteRectList.Count == 0)
            {
                // No note drag: a time range and a note range are built, with the upper note in
                // dLeftNote and the lower in dRightNote, and events inside them are selected.
                long lLeftTime = 0;
                long lRightTime = 0;
                double dLeftNote = 0;
                double dRightNote = 0;

                /// for adding group
                if (Keyboard.Modifiers == ModifierKeys.Shift && this._lLastClickTime > 0 && this._dClickNote > 0)
                {
                    //// adding
                    if (this._lClickTime > this._lLastClickTime)
                    {
                        // Shift with an anchor: the range spans the anchor and the latest click in
                        // both time and pitch. An anchor time of 0 or a click note of 0 fails the
                        // test above, so that case falls through to the area branch.
                        lLeftTime = this._lLastClickTime;
                        lRightTime = this._lClickTime;
                    }
                    else
                    {
                        lLeftTime = this._lClickTime;
                        lRightTime = this._lLastClickTime;
                    }
                    // The higher note goes into dLeftNote because the note test below checks note
                    // <= dLeftNote.
                    if (this._dClickNote > this._dLastClickNote)
                    {
                        dLeftNote = this._dClickNote;
                        dRightNote = this._dLastClickNote;
                    }
                    else
                    {
                        dLeftNote = this._dLastClickNote;
                        dRightNote = this._dClickNote;
                    }

                    //// select clear
                    this.selectClearNoteRect(!isDetail);
                    // The old selection is cleared before the range is applied, so Shift replaces
                    // the selection rather than extending it.
                    this._oParent._oSelectDatas.clear();
                    if (listView != null)
                    {
                        listView.SelectedItems.Clear();
                    }
                }
                else if (this._enSelectAreaType != EnSelectAreaType.EnSelectAreaType_None)
                {
                    //: select area
                    lLeftTime = this.getTimeFromXPosition(this._oSelectAreaThick.Left);
                    // Drag area: its pixel edges give the times. KeyPart converts top and bottom
                    // to fractional notes, and KeyAll takes the full 0 to 127. Example: top 80,
                    // scroll 300, header 20, key height 12 gives 127 - 360 / 12 = 97.
                    lRightTime = this.getTimeFromXPosition(this._oSelectAreaThick.Right);
                    if (this._enSelectAreaType == EnSelectAreaType.EnSelectAreaType_KeyPart)
                    {
                        dLeftNote = (double)(127 - (this._oSelectAreaThick.Top + (double)this._oScrollBarV.Value - this._dKeyTopHeaderHeight) / this._dKeyHeight);
                        dRightNote = (double)(127 - (this._oSelectAreaThick.Bottom + (double)this._oScrollBarV.Value - this._dKeyTopHeaderHeight) / this._dKeyHeight);
                    }
                    else
                    {
                        dLeftNote = 127;
                        dRightNote = 0;
                    }

                    //// select clear
                    this.selectClearNoteRect(!isDetail);
                    this._oParent._oSelectDatas.clear();
                    if (listView != null)
                    {
                        listView.SelectedItems.Clear();
                    }
                }

                // A zero-width range, such as a click on empty space, selects nothing; the
                // previous selection has already been cleared.
                if (lRightTime > lLeftTime)
                {
                    //: need to get selected time
                    bool isAdd = false;
                    long lGetTime = 0;
                    long lPreTime = -1;
                    // Reads the file's display event list in chunks from time 0, continuing each
                    // time from lPreTime. The loop ends when isAdd comes back true or a chunk
                    // reaches past the right time.
                    this._oDawFile.setMidEvntListFirst(ComOperation.EnNodeType.EnNodeType_Disp);
                    while (!isAdd)
                    {
                        List<MidEvntData> oMidEvntDataList = this._oDawFile.getMidEvntList(ComOperation.EnNodeType.EnNodeType_Disp, lGetTime, ref lPreTime, ref isAdd, false);
                        foreach (MidEvntData oMidEvntDataE in oMidEvntDataList)
                        {
                            // select NoteOn data
                            // select area is shown in key and time. So need to check
                            bool isSelect = false;
                            // Each event is tested against the left time only; the right time
                            // limits which chunks are read.
                            if (lLeftTime <= oMidEvntDataE._lTime)
                            {
                                // select the tracl which is seleceted tree view or audio track editor
                                bool isFindTrack = false;
                                foreach (int iTrckNoL in this._oSelectTrckNoList)
                                {
                                    if (oMidEvntDataE._oTrckData._iTrckNo == iTrckNoL)
                                    {
                                        isFindTrack = true;
                                        break;
                                    }
                                }

                                // On a selected track a NoteOn must lie within the note range, and
                                // any other channel event is selected on time alone.
                                if (isFindTrack && oMidEvntDataE._enEvntType == MidDefs.EnEvntType.EnEvntType_Channel && ((MidChannelData)oMidEvntDataE)._enChType == MidDefs.EnChType.EnChType_NoteOn)
                                {
                                    if (((MidChannelData)oMidEvntDataE)._usNote <= dLeftNote && dRightNote <= ((MidChannelData)oMidEvntDataE)._usNote)
                                    {
                                        isSelect = true;
                                    }
                                }
                                // for detail area, select time data
                                else if (isFindTrack && oMidEvntDataE._enEvntType == MidDefs.EnEvntType.EnEvntType_Channel)
                                {
                                    isSelect = true;
                                }

                                if (isSelect)
                                {
                                    // The rectangle may be null for an event that was not drawn;
                                    // setColorNoteRect then does nothing.
                                    Label oLabel = this._oDFDataMap.getNoteRectFormNoteRectMap((MidChannelData)oMidEvntDataE);
                                    this._oParent._oSelectDatas.add(oMidEvntDataE);
                                    this.setColorNoteRect(oMidEvntDataE._oTrckData, oLabel, true, false, !isDetail);
                                    if (listView != null)
                                    {
                                        listView.SelectedItems.Add(oMidEvntDataE._oDFMidEvntData);
                                    }
                                }
                            }
                        }

                        if (lPreTime > lRightTime)
                        {
                            break;
                        }

                        lGetTime = lPreTime;
                    }
                }

                // The menu is refreshed only on this path; a move refreshes nothing here.
                this._oParent.setParentCopyCutEnabled();
            }

            // Note drag: each moved copy gets its new times and pitch from its own pixel position
            // plus the accumulated drag offsets, not from the outline rectangles.
            List<MidEvntData> oMEvntLstUndo = new List<MidEvntData>();
            List<MidEvntData> oMEvntLstDo = new List<MidEvntData>();
            List<DawTrckData> oDTrckLst = new List<DawTrckData>();
            for (int iL = 0; iL < this._oDFDataMap._oMoveNoteRectList.Count; iL++)
            {
                DFDataMap.StMoveNoteRectMap oMapE = this._oDFDataMap._oMoveNoteRectList[iL];

                MuLogicalMid.MidChannelData oMidChannelDataDo = oMapE._oMidChannelData;
                MuLogicalMid.MidChannelData oMidOffChannelDataDo = oMidChannelDataDo._oMidOffChannelData;

                double dViewXLeft = this.getXPositionFromTime(oMidChannelDataDo._lTime);
                double dViewXRight = this.getXPositionFromTime(oMidOffChannelDataDo._lTime);
                double dViewYTop = (127 - oMidChannelDataDo._usNote) * this._dKeyHeight - this._oScrollBarV.Value + this._dKeyTopHeaderHeight;

                double dViewXLeftDo = dViewXLeft + this._dNoteMoveLeft;
                double dViewXRightDo = dViewXRight + this._dNoteMoveRight;
                double dViewYTopDo = dViewYTop + this._dNoteMoveY;
                // The shifted top is converted back to a note, clamped to 0 to 127 and rounded.
                // Example: note 60 dragged up 14 px with key height 12 gives 60 + 14 / 12 = 61.17,
                // rounded 61.
                double dNoteDo = 127 - (dViewYTopDo + (double)this._oScrollBarV.Value - this._dKeyTopHeaderHeight) / this._dKeyHeight;
                if (dNoteDo < 0)
                {
                    dNoteDo = 0;
                }
                if (dNoteDo > 127)
                {
                    dNoteDo = 127;
                }
                ushort usNoteDo = (ushort)Math.Round(dNoteDo);

                // The start is clamped at time 0; the note-off is not clamped.
                oMidChannelDataDo._lTime = this.getTimeFromXPosition(dViewXLeftDo);
                if (oMidChannelDataDo._lTime < 0)
                {
                    oMidChannelDataDo._lTime = 0;
                }

                oMidOffChannelDataDo._lTime = this.getTimeFromXPosition(dViewXRightDo);

                oMidChannelDataDo._usNote = usNoteDo;
                oMidOffChannelDataDo._usNote = usNoteDo;

                // A whole-note move snaps the start to the input unit and keeps the length. An
                // edge resize keeps the unsnapped times. For example, with unit 120, if 250 rounds
                // to 240, a 480-tick note becomes 240 to 720.
                if (this._enSizeWECursorDirect == EnMoveDirection.EnMoveDirection_None)
                {
                    long lTimeDo = ComUtil.roundInputTimeUnit(oMidChannelDataDo._lTime, this._iInputTimeUnit);
                    long lOffTimeDo = lTimeDo + (oMidOffChannelDataDo._lTime - oMidChannelDataDo._lTime);

                    oMidChannelDataDo._lTime = lTimeDo;
                    oMidOffChannelDataDo._lTime = lOffTimeDo;
                }

                // Originals go into the undo list and the moved copies into the do list, paired by
                // index.
                oMEvntLstUndo.Add((MuLogicalMid.MidEvntData)oMapE._oMidOrgChannelData);
                oMEvntLstDo.Add((MuLogicalMid.MidEvntData)oMidChannelDataDo);
                oDTrckLst.Add(oMapE._oMidOrgChannelData._oTrckData);
            }

            if (this._oDFDataMap._oMoveNoteRectList.Count != 0)
            {
                // The list is cleared before the edit is recorded, so the next gesture builds a
                // new one.
                this._oDFDataMap.clearStMoveNoteRectMap();

                string sDoStr = "";
                if (this._isMoveNoteCopy)
                {
                    sDoStr = MidDefs.DF_DO_NOTE_COPY;
                }
                else
                {
                    sDoStr = MidDefs.DF_DO_NOTE_MOVE;
                }
                delegateSetMidEvntList del = new delegateSetMidEvntList(ComDatas.doSetMidEvntList);
                // The same layout as the octave edit: isMoveNoteCopy switches one flag in each
                // array and chooses the copy or move label.
                object[] oParamDo = { oDTrckLst, oMEvntLstUndo, oMEvntLstDo, true, (this._isMoveNoteCopy ? false : true), true };
                object[] oParamUndo = { oDTrckLst, oMEvntLstDo, oMEvntLstUndo, true, true, (this._isMoveNoteCopy ? false : true) };
                ComDatas.Do(del, oParamDo, del, oParamUndo, sDoStr);
            }
            //: move be not executed means click the note
            else if (Keyboard.Modifiers == ModifierKeys.Control)
            {
                // op control key and click note
                // When operating the control key, the selection is canceled after the mouse button is released.
                // (Because it might not be selected)
                MidChannelData oMidChannelData = this._oDFDataMap.getMidChannelDataFromNoteRectMap(this._oClickNoteRect);
                // Ctrl-click without a drag removes the note only if mouse down flagged it as
                // already selected, which completes the toggle.
                if (this._oParent._oSelectDatas.getCtrlClearFlg(oMidChannelData))
                {
                    this._oParent._oSelectDatas.remove(oMidChannelData);
                    this.setColorNoteRect(oMidChannelData._oTrckData, this._oClickNoteRect, false, false, !isDetail);
                    if (listView != null)
                    {
                        listView.SelectedItems.Remove(oMidChannelData._oDFMidEvntData);
                    }
                }
            }

            // Gesture state is reset for the next press; the Shift anchor fields are kept on
            // purpose.
            this._enSelectAreaType = EnSelectAreaType.EnSelectAreaType_None;
            this._oClickNoteRect = null;

            this._dNoteMoveLeft = 0;
            this._dNoteMoveRight = 0;
            this._dNoteMoveY = 0;

            // Releases the capture taken at mouse down, both after a drag and after a click.
            Mouse.Capture(null);
        }

        /// <summary>
        /// Key down method of note area.
        /// </summary>
        /// <param name="sender">Sender object</param>
        /// <param name="e">Key event argments</param>
        protected void canvasKeyDown(object sender, KeyEventArgs e)
        {
            // Arrow keys change every selected NoteOn by one step: Ctrl+Up/Down changes velocity
            // by 1, Left/Right changes time by a 96th of the time base, and Up/Down changes pitch
            // by 1. Example: a time base of 480 gives a 5-tick step.
            string sDoStr = "";
            bool isEvent = false;
            long lTime = 0;
            short iNHigh = 0;
            short iVel = 0;

            // Velocity needs Ctrl alone; with other modifiers held, Up and Down change pitch and
            // Left and Right change time.
            if (Keyboard.Modifiers == ModifierKeys.Control && e.Key == Key.Up)
            {
                e.Handled = true;
                iVel++;
                sDoStr = MidDefs.DF_DO_VELOCITY_MOVE;
                isEvent = true;
            }
            else if (Keyboard.Modifiers == ModifierKeys.Control && e.Key == Key.Down)
            {
                e.Handled = true;
                iVel--;
                sDoStr = MidDefs.DF_DO_VELOCITY_MOVE;
                isEvent = true;
            }
            else if (e.Key == Key.Left)
            {
                e.Handled = true;
                lTime = lTime - this._oDawFile._usTimeBase / 96;
                sDoStr = MidDefs.DF_DO_TICK_MOVE;
                isEvent = true;
            }
            else if (e.Key == Key.Right)
            {
                e.Handled = true;
                lTime = lTime + this._oDawFile._usTimeBase / 96;
                sDoStr = MidDefs.DF_DO_TICK_MOVE;
                isEvent = true;
            }
            else if (e.Key == Key.Up)
            {
                e.Handled = true;
                iNHigh = (short)(iNHigh + 1);
                sDoStr = MidDefs.DF_DO_NOTE_MOVE;
                isEvent = true;
            }
            else if (e.Key == Key.Down)
            {
                e.Handled = true;
                iNHigh = (short)(iNHigh - 1);
                sDoStr = MidDefs.DF_DO_NOTE_MOVE;
                isEvent = true;
            }

            // If any selected note would leave its range, nothing changes, though the key is
            // already marked handled. Out of range means a start below time 0, a velocity moved
            // below 1 or above 127, or a note moved below 0 or above 127.
            if (isEvent)
            {
                foreach (ComSelectDatas.StSelectData oSelectData in this._oParent._oSelectDatas._oSelectList)
                {
                    if (oSelectData._oMidEvntData._enEvntType == MidDefs.EnEvntType.EnEvntType_Channel && ((MidChannelData)oSelectData._oMidEvntData)._enChType == MidDefs.EnChType.EnChType_NoteOn)
                    {
                        MidChannelData oMidChannelData = (MidChannelData)oSelectData._oMidEvntData;
                        if (oMidChannelData._lTime + lTime < 0 || oMidChannelData._usVelocity == 1 && iVel == -1 || oMidChannelData._usVelocity == 127 && iVel == 1 || oMidChannelData._usNote == 0 && iNHigh == -1 || oMidChannelData._usNote == 127 && iNHigh == 1)
                        {
                            return;
                        }
                    }
                }

                List<MidEvntData> oMEvntLstUndo = new List<MidEvntData>();
                List<MidEvntData> oMEvntLstDo = new List<MidEvntData>();
                List<DawTrckData> oDTrckLst = new List<DawTrckData>();
                foreach (ComSelectDatas.StSelectData oSelectData in this._oParent._oSelectDatas._oSelectList)
                {
                    if (oSelectData._oMidEvntData._enEvntType == MidDefs.EnEvntType.EnEvntType_Channel && ((MidChannelData)oSelectData._oMidEvntData)._enChType == MidDefs.EnChType.EnChType_NoteOn)
                    {
                        MidChannelData oMidChannelData = (MidChannelData)oSelectData._oMidEvntData;
                        MidChannelData oMidChannelDataDo = new MidChannelData(this._oDawFile);
                        oMidChannelDataDo.copy(oMidChannelData);

                        // Time steps follow the resize edge from the last hover: Left moves the
                        // start, Right moves the note-off, and otherwise both move so the length
                        // is kept.
                        if (sDoStr.Equals(MidDefs.DF_DO_TICK_MOVE))
                        {
                            if (this._enSizeWECursorDirect != EnMoveDirection.EnMoveDirection_None)
                            {
                                if (this._enSizeWECursorDirect == EnMoveDirection.EnMoveDirection_Left)
                                {
                                    oMidChannelDataDo._lTime = oMidChannelDataDo._lTime + lTime;
                                }
                                else
                                {
                                    oMidChannelDataDo._oMidOffChannelData._lTime = oMidChannelDataDo._oMidOffChannelData._lTime + lTime;
                                }
                            }
                            else
                            {
                                oMidChannelDataDo._lTime = oMidChannelDataDo._lTime + lTime;
                                oMidChannelDataDo._oMidOffChannelData._lTime = oMidChannelDataDo._oMidOffChannelData._lTime + lTime;
                            }
                        }
                        else if (sDoStr.Equals(MidDefs.DF_DO_NOTE_MOVE))
                        {
                            if (iNHigh == 1)
                            {
                                oMidChannelDataDo._usNote = (ushort)(oMidChannelDataDo._usNote + 1);
                                oMidChannelDataDo._oMidOffChannelData._usNote = (ushort)(oMidChannelDataDo._oMidOffChannelData._usNote + 1);
                            }
                            else if (iNHigh == -1)
                            {
                                oMidChannelDataDo._usNote = (ushort)(oMidChannelDataDo._usNote - 1);
                                oMidChannelDataDo._oMidOffChannelData._usNote = (ushort)(oMidChannelDataDo._oMidOffChannelData._usNote - 1);
                            }
                        }
                        else if (sDoStr.Equals(MidDefs.DF_DO_VELOCITY_MOVE))
                        {
                            if (iVel == 1)
                            {
                                oMidChannelDataDo._usVelocity = (ushort)(oMidChannelDataDo._usVelocity + 1);
                            }
                            if (iVel == -1)
                            {
                                oMidChannelDataDo._usVelocity = (ushort)(oMidChannelDataDo._usVelocity - 1);
                            }
                        }

                        oMEvntLstUndo.Add((MidEvntData)oMidChannelData);
                        oMEvntLstDo.Add((MidEvntData)oMidChannelDataDo);
                        oDTrckLst.Add(oSelectData._oMidEvntData._oTrckData);

                        // A pitch change with a single selected note sounds the new pitch;
                        // canvasKeyUp sends its note-off.
                        if (iNHigh != 0 && this._oParent._oSelectDatas._oSelectList.Count == 1)
                        {
                            this._oMidKeyDownChannelData = oMidChannelDataDo;
                            ComDatas._oPlayControlMgr.sendMidEvnt(this._oMidKeyDownChannelData);
                        }
                    }
                }

                // One undo entry covers all the notes changed by this key press.
                if (this._oParent._oSelectDatas._oSelectList.Count != 0)
                {
                    delegateSetMidEvntList del = new delegateSetMidEvntList(ComDatas.doSetMidEvntList);
                    object[] oParamDo = { oDTrckLst, oMEvntLstUndo, oMEvntLstDo, true, true, true };
                    object[] oParamUndo = { oDTrckLst, oMEvntLstDo, oMEvntLstUndo, true, true, true };
                    ComDatas.Do(del, oParamDo, del, oParamUndo, sDoStr);
                }
            }
        }

        /// <summary>
        /// Key up method of note area.
        /// </summary>
        /// <param name="sender">Sender object</param>
        /// <param name="e">Key event argments</param>
        protected void canvasKeyUp(object sender, KeyEventArgs e)
        {
            // Releasing any key ends the preview note from a pitch change; the field is cleared so
            // the note-off is sent only once.
            if (this._oMidKeyDownChannelData != null)
            {
                ComDatas._oPlayControlMgr.sendMidEvnt(this._oMidKeyDownChannelData._oMidOffChannelData);
                this._oMidKeyDownChannelData = null;
            }
        }
    }
}
