/*
 * Keeps distinct int note numbers in ascending order and offers insertion, lookup, removal, count
 * and indexed access.
 */
using System.Collections.Generic;
using MuLogical;
using SysaZo;

namespace SysaZo
{
	public class LGNoteSortSet
	{
		private List<int> _oNoteList = new List<int>();

		//--------------------------------------------------------
		// コンストラクタ
		public LGNoteSortSet()
		{
		}

		//--------------------------------------------------------
		// add
		public void add(int iNote)
		{
			// The scan inserts before the first larger value, ignores an equal value so no
			// duplicates appear, and appends when the value is the largest. [2,5,9] plus 7 gives
			// [2,5,7,9]; adding 5 leaves it unchanged.
			bool isInsert = false;

			for(int i = 0; i < _oNoteList.Count; i++) {
				if(iNote < _oNoteList[i]) {
					_oNoteList.Insert(i, iNote);
					isInsert = true;
					break;
				}
				else if(iNote == _oNoteList[i]) {
					isInsert = true;
					break;
				}
			}

			if(isInsert == false) {
				_oNoteList.Add(iNote);
			}
		}

		//--------------------------------------------------------
		// clear
		public void clear()
		{
			_oNoteList.Clear();
		}

		//--------------------------------------------------------
		// isContain
		public bool isContain(int iNote)
		{
			for(int i = 0; i < _oNoteList.Count; i++) {
				if(iNote == _oNoteList[i]) {
					return true;
				}
			}

			return false;
		}

		//--------------------------------------------------------
		// remove
		public bool remove(int iNote)
		{
			// Returns false when the note is absent. The order of the rest stays sorted.
			return _oNoteList.Remove(iNote);
		}

		//--------------------------------------------------------
		// count
		public int count()
		{
			return _oNoteList.Count;
		}

		//--------------------------------------------------------
		// at
		public int at(int iIndex)
		{
			// iIndex must be from 0 to count()-1, or List throws ArgumentOutOfRangeException.
			return _oNoteList[iIndex];
		}
	}
}
