using System;

using MuLogical;

namespace SysaZo {
	/// <summary>
	/// State is held only in public fields. No method here changes the note numbers, and only
	/// setFlgPreparation changes flags.
	/// </summary>
	public
	class	LGChordMaking {
		/// <summary>
		/// Reference note for degree names: getChordKeyName lifts notes to at least this value and
		/// counts degrees from it, so a note equal to it is degree Ⅰ.
		/// </summary>
		public
		int				_iBaseNo;

		public
		int				_iRootNo;
		/// <summary>
		/// -1 means no separate bass note, and both name methods then leave the fraction outputs
		/// empty.
		/// </summary>
		public
		int				_iFractNo = -1;
		public
		int				_iArtiNum;

		public
		bool			_isMinor = true;

		/// <summary>
		/// Chord tones present, counted from the root; they start false and are set by the caller.
		/// </summary>
		public
		bool			_isTone1;
		public
		bool			_isToneMinor3;
		public
		bool			_isToneMajor3;
		public
		bool			_isToneSus4;
		public
		bool			_isToneMinus5;
		public
		bool			_isTone5;
		public
		bool			_isToneAug;
		public
		bool			_isTone6;
		public
		bool			_isToneMinor7;
		public
		bool			_isToneMajor7;

		/// <summary>
		/// Tension flags work like the tone flags above, and several rules let a tension stand in
		/// for a missing tone.
		/// </summary>
		public
		bool			_isTensionMinus9;
		public
		bool			_isTension9;
		public
		bool			_isTensionPlus9;
		public
		bool			_isTension11;
		public
		bool			_isTensionPlus11;
		public
		bool			_isTensionMinus13;
		public
		bool			_isTension13;

		public
		LGChordMaking( int iBaseNo, int iRootNo, int iFractNo, int iArtiNum, bool isMinor ) {
			_iBaseNo	= iBaseNo;

			_iRootNo	= iRootNo;
			_iFractNo	= iFractNo;
			_iArtiNum	= iArtiNum;

			_isMinor = isMinor;
		}

		/// <summary>
		/// Some tones may be replaced by another flag: the root by 9, the minor third by 11, the
		/// flat fifth by ♭13 and the sixth by the major seventh. The major third, perfect fifth and
		/// minor seventh must be absent. Example: flags 1, m3, ♭5 and 6 give true, and adding the
		/// perfect fifth makes it false.
		/// </summary>
		public
		bool	isDim() {
			if ( ( _isTone1 	|| ( !_isTone1 	&& _isTension9 ) ) &&
				 ( _isToneMinor3	|| ( !_isToneMinor3	&& _isTension11	) ) &&
				 ( !_isToneMajor3 ) &&
				 ( _isToneMinus5	|| ( !_isToneMinus5 && _isTensionMinus13 ) ) &&
				 ( !_isTone5		&&
				 ( _isTone6		|| ( !_isTone6 	&& _isToneMajor7 ) ) &&
				 ( !_isToneMinor7 ) ) ) {
				return true;
			}
			return false;
		}

		/// <summary>
		/// The sixth and major seventh do not matter here. A minor-seventh set is left to
		/// isDominant7 instead.
		/// </summary>
		public
		bool	isMajor() {
			if ( ( _isToneMajor3 && !_isToneSus4 && !_isToneAug ) && !_isToneMinor7 ) { return true; }
			return false;
		}

		/// <summary>
		/// Allows the seventh, sixth and tensions, but a flat fifth rules it out, so m3 with ♭5
		/// falls to the Minor_Minus5 branch of getChordType.
		/// </summary>
		public
		bool	isMinor() {
			if ( 	( _isToneMinor3 ) && ( !_isToneMajor3 ) && ( !_isToneSus4 ) && ( !_isToneMinus5 ) &&	( !_isToneAug ) ) {
				return true;
			}
			return false;
		}

		/// <summary>
		/// #11 may stand in for a missing major third. The minor seventh is required, and the major
		/// seventh, sus4 and aug each exclude the chord.
		/// </summary>
		public
		bool	isDominant7() {
			if ( 	( _isToneMajor3 || ( !_isToneMajor3 && _isTensionPlus11 ) ) &&
					( !_isToneSus4 ) && ( _isToneMinor7 ) && ( !_isToneMajor7 ) && ( !_isToneAug ) ) {
				return true;
			}
			return false;
		}

		/// <summary>
		/// Changes the flags in place, and a diminished flag set is left untouched. Steps run in
		/// order and later tests see earlier changes. With 11 and #11 both set, #11 is dropped
		/// first, and a minor third cleared because of the major third no longer clears sus4, aug
		/// or #9 below.
		/// </summary>
		public
		void	setFlgPreparation() {
			if ( isDim() ) {
				return;
			}

			//	フラグ処理
			if ( ( _isTension11 ) && ( _isTensionPlus11 ) ) {
				_isTensionPlus11 = false;		//	同時にtrueなら、#11を無視する
			} else if ( ( !_isTone1 ) && ( !_isToneMinor3 ) && ( _isTension11 ) ) {
				_isToneMinor3 = true;
			} else if ( ( !_isTone1 ) && ( !_isToneMajor3 ) && ( _isTensionPlus11 ) ) {
				_isToneMajor3 = true;
			}

			// This runs after the 11/#11 step, so a third added there can still be cleared here.
			if ( ( _isToneMinor3 ) && ( _isToneMajor3 ) ) {
				_isToneMinor3 = false;		//	同時にtrueなら、マイナーを無視する
			}
			if ( _isToneMinor3 ) {
				_isToneSus4 = false;
			}
			// Each rule from here drops an altered tone or tension that clashes with a tone kept
			// earlier. For example, m3 with #9 keeps m3 and loses #9.
			if ( ( _isToneMajor3 ) || ( _isTone5 ) ) {
				_isToneMinus5 = false;
			}
			if ( ( _isToneMinor3 ) || ( _isTensionPlus9 ) || ( _isTone5 ) ) {
				_isToneAug = false;
			}
			if ( ( _isToneMinor7 ) || ( _isToneMajor7 ) ) {
				_isTone6 = false;
			}
			if ( _isToneMinor3 ) {
				_isTensionPlus9 = false;
			}
			if ( _isToneSus4 ) {
				_isTension11 = false;
			}
			if ( _isToneMinus5 ) {
				_isTensionPlus11 = false;
			}
			if ( _isToneAug ) {
				_isTensionMinus13 = false;
			}
			if ( _isTone6 ) {
				_isTension13 = false;
			}
		}

		/// <summary>
		/// Tests run in priority order and the first match wins, so a flag set with both sus4 and
		/// ♭5 reports Sus4. Dominant-seventh sets map to Major. Returns false and leaves
		/// enChordType unchanged when nothing matches, for example when only the root flag is set.
		/// </summary>
		public
		bool	getChordType( ref LGTheoryDefs.EnChordType enChordType ) {
			if ( isDim() ) {
				enChordType = LGTheoryDefs.EnChordType.EnChordType_Dim;
			} else if ( _isToneSus4 ) {
				enChordType = LGTheoryDefs.EnChordType.EnChordType_Sus4;
			} else if ( _isToneMinus5 ) {
				enChordType = LGTheoryDefs.EnChordType.EnChordType_Minor_Minus5;
			} else if ( _isToneAug ) {
				enChordType = LGTheoryDefs.EnChordType.EnChordType_Aug;
			} else if ( isMajor() && _isTone6 ) {
				enChordType = LGTheoryDefs.EnChordType.EnChordType_Major6;
			} else if ( isMinor() ) {
				enChordType = LGTheoryDefs.EnChordType.EnChordType_Minor;
			} else if ( isMajor() || isDominant7() ) {
				enChordType = LGTheoryDefs.EnChordType.EnChordType_Major;
			} else {
				return	false;
			}
			return	true;
		}

		/// <summary>
		/// Moves iNo by octaves to at least _iBaseNo and at most 127, asks ComUtil for the spelled
		/// name, then takes the degree from the semitone distance to _iBaseNo. Example: base 60 and
		/// iNo 49 become 61, distance 1, which gives Ⅰ♯ with sharp spelling and Ⅱ♭ otherwise.
		/// </summary>
		private
		void	getChordKeyName( int iNo, bool isMagenta, ref string sName, ref string sPosName ) {
			sName = "";
			sPosName = "";

			while ( iNo < _iBaseNo ) { iNo += 12; }
			while ( iNo > 127 ) { iNo -= 12; }

			bool	isSharp = ComUtil.getIsSharp( (short)_iArtiNum, _isMinor, iNo );
			bool	isOctaveUp = false;
			int		iOctave = 0;

			// The octave outputs are requested but dropped; only sName is kept.
			ComUtil.getNoteValue( (ushort)iNo, isSharp, isMagenta, ref isOctaveUp, ref sName, ref iOctave );

			int	iNow = iNo - _iBaseNo;

			// The seven natural degrees have one spelling each, and the five between them follow
			// isSharp.
			switch ( iNow % 12 ) {
				case 0:
					sPosName = "Ⅰ";
					return;
				
				case 1:
					if ( isSharp ) {
						sPosName = "Ⅰ♯";
					} else {
						sPosName = "Ⅱ♭";
					}
					return;
				
				case 2:
					sPosName = "Ⅱ";
					return;
				
				case 3:
					if ( isSharp ) {
						sPosName = "Ⅱ♯";
					} else {
						sPosName = "Ⅲ♭";
					}
					return;
				
				case 4:
					sPosName = "Ⅲ";
					return;
				
				case 5:
					sPosName = "Ⅳ";
					return;
				
				case 6:
					if ( isSharp ) {
						sPosName = "Ⅳ♯";
					} else {
						sPosName = "Ⅴ♭";
					}
					return;
				
				case 7:
					sPosName = "Ⅴ";
					return;
				
				case 8:
					if ( isSharp ) {
						sPosName = "Ⅴ♯";
					} else {
						sPosName = "Ⅵ♭";
					}
					return;
				
				case 9:
					sPosName = "Ⅵ";
					return;
				
				case 10:
					if ( isSharp ) {
						sPosName = "Ⅵ♯";
					} else {
						sPosName = "Ⅶ♭";
					}
					return;
				
				case 11:
					sPosName = "Ⅶ";
					return;
			}
		}

		/// <summary>
		/// Root and fraction names are filled first, so they are set even when the method returns
		/// false, and sType may then hold a partial suffix. Suffix order is third kind, aug, 6,
		/// seventh, then parenthesized alterations. Example: m3, ♭5 and m7 give "m7(♭5)", and M3,
		/// M7 and #11 give "M7(♯11)".
		/// </summary>
		public
		bool	getChordName( ref string sRootName, ref string sRootPosName, ref string sFractName, ref string sFractPosName, ref string sType ) {
			sRootName		= "";
			sRootPosName	= "";
			sFractName		= "";
			sFractPosName	= "";
			sType			= "";

			getChordKeyName( _iRootNo, false, ref sRootName, ref sRootPosName );

			if ( _iFractNo != -1 ) {
				getChordKeyName( _iFractNo, false, ref sFractName, ref sFractPosName );
			}

			// A diminished set skips every check below, and only M7, 9, 11 and ♭13 add text.
			if ( isDim() ) {
				sType = sType + "dim";
				if ( _isToneMajor7 ) {
					sType = sType + "M7";
				}
				if ( _isTension9 ) {
					sType = sType + "(9)";
				}
				if ( _isTension11 ) {
					sType = sType + "(11)";
				}
				if ( _isTensionMinus13 ) {
					sType = sType + "(♭13)";
				}
				return	true;
			}

			// Rejects a set with no third at all, or with any two of major third, minor third and
			// sus4. The rest of the method can then treat these three as exclusive.
			if ( 	( ( !_isToneMajor3 ) && ( !_isToneMinor3 ) && ( !_isToneSus4 ) ) ||
					( ( _isToneMinor3 ) && ( _isToneMajor3 ) ) ||
					( ( _isToneMinor3 ) && ( _isToneSus4 ) ) ||
					( ( _isToneMajor3 ) && ( _isToneSus4 ) ) ) {
				return	false;
			}
			//	Maj	Min	Sus4
			//	○	×	×
			//	×	○	×
			//	×	×	○
			//	×	×	×

			if ( ( _isToneSus4 ) && ( _isTone6 ) ) {
				return	false;
			}
			if ( ( _isToneSus4 ) && ( _isToneMinus5 ) ) {
				return	false;
			}
			if ( ( _isToneSus4 ) && ( _isToneAug ) ) {
				return	false;
			}

			if ( ( _isToneMinus5 ) && ( !_isToneMinor3 ) ) {
				return	false;
			}
			if ( ( _isToneAug ) && ( !_isToneMajor3 ) ) {
				return	false;
			}

			// 13 needs the minor seventh, and ♭13 needs either the minor seventh or a flat fifth.
			if ( ( !_isToneMinor7 ) && ( _isTension13 ) ) {
				return	false;
			}
			if ( ( !_isToneMinor7 ) && ( !_isToneMinus5 ) && ( _isTensionMinus13 ) ) {
				return	false;
			}

			if ( _isToneMinor3 ) {
				sType = sType + "m";
			} else if ( _isToneSus4 ) {
				sType = sType + "sus4";
			}
			if ( ( _isToneMinor3 ) && ( _isToneAug ) ) {
				return	false;
			}
			if ( ( _isToneAug ) ) {
				sType = sType + "aug";
			}
			if ( ( _isTone6 ) ) {
				sType = sType + "6";
			}
			if ( ( _isToneMajor7 ) && ( _isToneMinor7	) ) {
				return	false;
			}
			if ( ( _isToneMajor7 ) ) {
				sType = sType + "M7";
			} else if ( ( _isToneMinor7 ) ) {
				sType = sType + "7";
			}
			// Two spellings of the same tension degree, such as 9 with #9, make the name invalid.
			if ( ( _isTensionMinus9 && _isTension9 ) || ( _isTensionMinus9 && _isTensionPlus9 )  ||
				 ( _isTension9 && _isTensionPlus9 ) || ( _isTension11 && _isTensionPlus11 ) || ( _isTensionMinus13 && _isTension13 ) ) {
				return	false;
			}
			if ( ( _isToneMinus5 ) || ( _isTensionMinus9 ) || ( _isTension9 ) || ( _isTensionPlus9 ) ||
				 ( _isTension11 ) || ( _isTensionPlus11 ) || ( _isTensionMinus13 ) || ( _isTension13 ) ) {
				if ( _isToneMinus5 ) { sType = sType + "(♭5)"; }
				if ( _isTensionMinus9 ) {	sType = sType + "(♭9)";	}
				if ( _isTension9 ) {	sType = sType + "(9)";	}
				if ( _isTensionPlus9 ) {	sType = sType + "(♯9)";	}
				if ( _isTension11 ) {	sType = sType + "(11)";	}
				if ( _isTensionPlus11 ) {	sType = sType + "(♯11)";	}
				if ( _isTensionMinus13 ) {	sType = sType + "(♭13)";	}
				if ( _isTension13 ) {	sType = sType + "(13)";	}
			}

			return	true;
		}

		/// <summary>
		/// Same checks and order as getChordName, but note names use the isMagenta spelling. The
		/// suffix is plain text: maj7 instead of M7, b and # instead of ♭ and ♯, and no
		/// parentheses.
		/// </summary>
		public
		bool	getChordNameForMagenta( ref string sRootName, ref string sRootPosName, ref string sFractName, ref string sFractPosName, ref string sType ) {
			sRootName		= "";
			sRootPosName	= "";
			sFractName		= "";
			sFractPosName	= "";
			sType			= "";

			getChordKeyName( _iRootNo, true, ref sRootName, ref sRootPosName );

			if ( _iFractNo != -1 ) {
				getChordKeyName( _iFractNo, true, ref sFractName, ref sFractPosName );
			}

			if ( isDim() ) {
				sType = sType + "dim";
				if ( _isToneMajor7 ) {
					sType = sType + "maj7";
				}
				if ( _isTension9 ) {
					sType = sType + "9";
				}
				if ( _isTension11 ) {
					sType = sType + "11";
				}
				if ( _isTensionMinus13 ) {
					sType = sType + "b13";
				}
				return	true;
			}

			if ( 	( ( !_isToneMajor3 ) && ( !_isToneMinor3 ) && ( !_isToneSus4 ) ) ||
					( ( _isToneMinor3 ) && ( _isToneMajor3 ) ) ||
					( ( _isToneMinor3 ) && ( _isToneSus4 ) ) ||
					( ( _isToneMajor3 ) && ( _isToneSus4 ) ) ) {
				return	false;
			}
			//	Maj	Min	Sus4
			//	○	×	×
			//	×	○	×
			//	×	×	○
			//	×	×	×

			if ( ( _isToneSus4 ) && ( _isTone6 ) ) {
				return	false;
			}
			if ( ( _isToneSus4 ) && ( _isToneMinus5 ) ) {
				return	false;
			}
			if ( ( _isToneSus4 ) && ( _isToneAug ) ) {
				return	false;
			}

			if ( ( _isToneMinus5 ) && ( !_isToneMinor3 ) ) {
				return	false;
			}
			if ( ( _isToneAug ) && ( !_isToneMajor3 ) ) {
				return	false;
			}

			if ( ( !_isToneMinor7 ) && ( _isTension13 ) ) {
				return	false;
			}
			if ( ( !_isToneMinor7 ) && ( !_isToneMinus5 ) && ( _isTensionMinus13 ) ) {
				return	false;
			}

			if ( _isToneMinor3 ) {
				sType = sType + "m";
			} else if ( _isToneSus4 ) {
				sType = sType + "sus4";
			}
			if ( ( _isToneMinor3 ) && ( _isToneAug ) ) {
				return	false;
			}
			if ( ( _isToneAug ) ) {
				sType = sType + "aug";
			}
			if ( ( _isTone6 ) ) {
				sType = sType + "6";
			}
			if ( ( _isToneMajor7 ) && ( _isToneMinor7	) ) {
				return	false;
			}
			if ( ( _isToneMajor7 ) ) {
				sType = sType + "maj7";
			} else if ( ( _isToneMinor7 ) ) {
				sType = sType + "7";
			}
			if ( ( _isTensionMinus9 && _isTension9 ) || ( _isTensionMinus9 && _isTensionPlus9 )  ||
				 ( _isTension9 && _isTensionPlus9 ) || ( _isTension11 && _isTensionPlus11 ) || ( _isTensionMinus13 && _isTension13 ) ) {
				return	false;
			}
			if ( ( _isToneMinus5 ) || ( _isTensionMinus9 ) || ( _isTension9 ) || ( _isTensionPlus9 ) ||
				 ( _isTension11 ) || ( _isTensionPlus11 ) || ( _isTensionMinus13 ) || ( _isTension13 ) ) {
				if ( _isToneMinus5 ) { sType = sType + "b5"; }
				if ( _isTensionMinus9 ) {	sType = sType + "b9";	}
				if ( _isTension9 ) {	sType = sType + "9";	}
				if ( _isTensionPlus9 ) {	sType = sType + "#9";	}
				if ( _isTension11 ) {	sType = sType + "11";	}
				if ( _isTensionPlus11 ) {	sType = sType + "#11";	}
				if ( _isTensionMinus13 ) {	sType = sType + "b13";	}
				if ( _isTension13 ) {	sType = sType + "13";	}
				
				// Adjacent numbers are split with "add", one replacement after another on the
				// running string. For example, m7 with 9 and 11 gives m7911, then m7add911, then
				// m7add9add11. These replacements run only when an alteration is present; the dim
				// branch returns before them.
				sType = sType.Replace( "47", "4add7" );
				sType = sType.Replace( "59", "5add9" );
				sType = sType.Replace( "511", "5add11" );
				sType = sType.Replace( "513", "5add13" );
				sType = sType.Replace( "79", "7add9" );
				sType = sType.Replace( "711", "7add11" );
				sType = sType.Replace( "713", "7add13" );
				sType = sType.Replace( "911", "9add11" );
				sType = sType.Replace( "913", "9add13" );
				sType = sType.Replace( "1113", "11add13" );
			}

			return	true;
		}
	}
}
