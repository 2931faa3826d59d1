/*
 * Keeps a bounded history of reversible commands for undo and redo. Do wraps a pair of delegates
 * and their arguments in a ComCommand, runs it and pushes it onto the undo list. Undo and Redo
 * take the front command of one list, call its Undo or Redo, and move it to the front of the other
 * list. Both lists keep the newest entry at index 0 and the oldest at the end. A new Do discards
 * the redo history, so Redo only replays steps undone since the last Do.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace MuLogical
{
    public class ComUndoRedoManager
    {
        /// <summary>
        /// Holds the newest command at index 0; Do caps it at DF_MAX_DO_COUNT entries by dropping
        /// the entry at the end.
        /// </summary>
        private List<ComCommand> _oUndoList = new List<ComCommand>(DF_MAX_DO_COUNT);
        /// <summary>
        /// Filled only by Undo and emptied by Do, so it and the undo list together never hold more
        /// than DF_MAX_DO_COUNT commands.
        /// </summary>
        private List<ComCommand> _oRedoList = new List<ComCommand>(DF_MAX_DO_COUNT);

        //***********************************************************************************
        public static  readonly int DF_MAX_DO_COUNT = 15;

        //***********************************************************************************
        //コンストラクタ
        public ComUndoRedoManager() { }

        //***********************************************************************************
        /// <summary>
        /// UndにできるようにListへ保存されているならTrue
        /// </summary>
        /// <remarks>
        /// 初めから保存されている場合もFalse
        /// </remarks>
        /// <returns></returns>
        public bool isCanUndo()
        {
            if (_oUndoList.Count == 0) { return false; }

            return true;
        }

        //***********************************************************************************
        /// <summary>
        /// RedoにできるようにListへ保存されているならTrue
        /// </summary>
        /// <remarks>
        /// 初めから保存されている場合もFalse
        /// </remarks>
        /// <returns></returns>
        public bool isCanRedo()
        {
            if (_oRedoList.Count == 0) { return false; }

            return true;
        }

        //***********************************************************************************
        /// <summary>
        /// List内をすべてクリアする
        /// </summary>
        public void clear()
        {
            _oUndoList.Clear();
            _oRedoList.Clear();
        }

        //***********************************************************************************
        /// <summary>
        /// 処理をDoし、Undo対象に保存
        /// </summary>
        /// <param name="doMethod"></param>
        /// <param name="doParamater"></param>
        /// <param name="undoMethod"></param>
        /// <param name="undoParamater"></param>
        public void Do(Delegate doMethod, object[] doParamater, Delegate undoMethod, object[] undoParamater)
        {
            var comCommand = new ComCommand(doMethod, doParamater, undoMethod, undoParamater);

            // With 15 commands stored, the oldest at index 14 is removed and the new one goes in
            // at 0, so the count stays at 15.
            if (_oUndoList.Count >= DF_MAX_DO_COUNT)
            {//Do最大数を超えた場合
                _oUndoList.RemoveAt(_oUndoList.Count - 1);
            }
            _oUndoList.Insert(0, comCommand);
            comCommand.Do();

            //Doが行われたらRedoは削除
            _oRedoList.Clear();
        }

        //***********************************************************************************
        /// <summary>
        /// Undoする。
        /// </summary>
        public void Undo()
        {
            if (_oUndoList.Count <= 0) { return; }

            var comCommand = _oUndoList[0];
            // The command is reverted while it is still at the front of the list, and only then
            // moved.
            comCommand.Undo();
            _oUndoList.RemoveAt(0);
            // Putting it at the front makes the most recently undone step the first one Redo
            // replays.
            _oRedoList.Insert(0, comCommand);
        }

        //***********************************************************************************
        /// <summary>
        /// Redoする。
        /// </summary>
        public void Redo()
        {
            if (_oRedoList.Count <= 0) { return; }

            var comCommand = _oRedoList[0];
            comCommand.Redo();
            _oRedoList.RemoveAt(0);
            _oUndoList.Insert(0, comCommand);
        }
    }
}
