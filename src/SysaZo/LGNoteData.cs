/*
 * Holds one LGNoteSortSet of note numbers, created empty with the object.
 */
using MuLogical;

namespace SysaZo
{
	public class LGNoteData
	{
		public LGNoteSortSet _oNoteSortSet = new LGNoteSortSet();

		// コンストラクタ
		public LGNoteData()
		{
		}
	}
}
