/*
 * Resolves bidirectional ordering data for a string in place on a shared array of BidiCell, one
 * per UTF-16 char. The constructor stores the text, sizes glyphs to its length, picks a paragraph
 * base level from the first deciding character, and then calls Analyze. The private passes work on
 * half-open ranges [start, end), with sos and eos giving the kinds assumed just before and after
 * the range. ResolveWeakTypes turns leftover Code09, Code10 and Code12 into Code18, which
 * ResolveNeutralTypes then resolves as neutral, and ResolveImplicitLevels turns final kinds into
 * level increments.
 */
namespace App.Scripts
{
	internal abstract partial class TextShaper
	{
		private readonly string text;
		private readonly byte baseLevel;
		/// <summary>
		/// Protected so derived classes read and rewrite the same cells that the resolution passes
		/// update.
		/// </summary>
		protected readonly BidiCell[] glyphs;
		protected abstract void ApplyRules();
		protected abstract void Prepare();

		public TextShaper(string text)
		{
			this.text = text;
			this.glyphs = new BidiCell[text.Length];
			// baseLevel and glyphs are assigned before Analyze runs, so Analyze can rely on both;
			// a null text throws at text.Length.
			this.baseLevel = TextShaper.GetParagraphLevel(text);
			this.Analyze();
		}

		public string Text
		{
			get
			{
				return this.text;
			}
		}

		public byte BaseLevel
		{
			get
			{
				return this.baseLevel;
			}
		}

		/// <summary>
		/// Scans left to right and stops at the first Code03 or Code04 (level 1) or Code00 (level
		/// 0); other codes are skipped. An empty string, or one with none of these codes, yields 0.
		/// </summary>
		private static byte GetParagraphLevel(string text)
		{
			for (int i = 0; i < text.Length; i++)
			{
				char character = text[i];
				BidiCode code = CharacterClasses.GetBidiCode(character);
				switch (code)
				{
				case BidiCode.Code03:
				case BidiCode.Code04:
					return 1;
				case BidiCode.Code00:
					return 0;
				}
			}
			return 0;
		}

		private void ResolveWeakTypes(int start, int end, BidiCode sos, BidiCode eos)
		{
			// First pass: each Code13 copies the kind of the nearest preceding non-Code13 cell, or
			// sos at the range start, so a run of Code13 all get the same kind.
			BidiCode previous = sos;
			for (int j = start; j < end; j++)
			{
				BidiCode kind = this.glyphs[j].Kind;
				if (kind == BidiCode.Code13)
				{
					this.glyphs[j].Kind = previous;
				}
				else
				{
					previous = kind;
				}
			}
			// Code08 becomes Code11 when the last Code00, Code03 or Code04 before it was Code04;
			// sos is not consulted here.
			BidiCode lastStrong = BidiCode.Code08;
			for (int k = start; k < end; k++)
			{
				if (this.glyphs[k].Kind == BidiCode.Code00 || this.glyphs[k].Kind == BidiCode.Code03)
				{
					lastStrong = BidiCode.Code08;
				}
				else if (this.glyphs[k].Kind == BidiCode.Code04)
				{
					lastStrong = BidiCode.Code11;
				}
				else if (this.glyphs[k].Kind == BidiCode.Code08)
				{
					this.glyphs[k].Kind = lastStrong;
				}
			}
			for (int l = start; l < end; l++)
			{
				if (this.glyphs[l].Kind == BidiCode.Code04)
				{
					this.glyphs[l].Kind = BidiCode.Code03;
				}
			}
			// A single Code09 or Code12 between two Code08 becomes Code08, and a Code12 between
			// two Code11 becomes Code11. The first and last cells of the range are never checked.
			for (int m = start + 1; m < end - 1; m++)
			{
				if (this.glyphs[m].Kind == BidiCode.Code09 || this.glyphs[m].Kind == BidiCode.Code12)
				{
					BidiCode before = this.glyphs[m - 1].Kind;
					BidiCode after = this.glyphs[m + 1].Kind;
					if (before == BidiCode.Code08 && after == BidiCode.Code08)
					{
						this.glyphs[m].Kind = BidiCode.Code08;
					}
					else if (this.glyphs[m].Kind == BidiCode.Code12 && before == BidiCode.Code11 && after == BidiCode.Code11)
					{
						this.glyphs[m].Kind = BidiCode.Code11;
					}
				}
			}
			for (int n = start; n < end; n++)
			{
				if (this.glyphs[n].Kind == BidiCode.Code10)
				{
					int runStart = n;
					// A whole Code10 run becomes Code08 if either neighbour, or sos/eos at a range
					// edge, is Code08. Setting n to runEnd skips the run; the loop's increment
					// also skips runEnd, which is not Code10.
					int runEnd = this.FindRunLimit(runStart, end, new BidiCode[]
					{
						BidiCode.Code10
					});
					BidiCode neighbour = (runStart == start) ? sos : this.glyphs[runStart - 1].Kind;
					if (neighbour != BidiCode.Code08)
					{
						neighbour = ((runEnd == end) ? eos : this.glyphs[runEnd].Kind);
					}
					if (neighbour == BidiCode.Code08)
					{
						this.SetKinds(runStart, runEnd, BidiCode.Code08);
					}
					n = runEnd;
				}
			}
			for (int num2 = start; num2 < end; num2++)
			{
				BidiCode kind2 = this.glyphs[num2].Kind;
				if (kind2 == BidiCode.Code09 || kind2 == BidiCode.Code10 || kind2 == BidiCode.Code12)
				{
					this.glyphs[num2].Kind = BidiCode.Code18;
				}
			}
			// Final pass: Code08 becomes Code00 when the closest earlier Code00 or Code03 is
			// Code00, or, with none, when sos is Code00.
			BidiCode lastStrong2 = (sos == BidiCode.Code00) ? BidiCode.Code00 : BidiCode.Code08;
			for (int num3 = start; num3 < end; num3++)
			{
				if (this.glyphs[num3].Kind == BidiCode.Code03)
				{
					lastStrong2 = BidiCode.Code08;
				}
				else if (this.glyphs[num3].Kind == BidiCode.Code00)
				{
					lastStrong2 = BidiCode.Code00;
				}
				else if (this.glyphs[num3].Kind == BidiCode.Code08)
				{
					this.glyphs[num3].Kind = lastStrong2;
				}
			}
		}

		/// <summary>
		/// Each maximal run of Code15 to Code18 takes the kind of its neighbours when both sides
		/// agree, after Code11 and Code08 count as Code03; otherwise it takes the level's
		/// direction. Example: Code03, Code18, Code08 gives Code03 on both sides, so the run
		/// becomes Code03.
		/// </summary>
		private void ResolveNeutralTypes(int start, int end, BidiCode sos, BidiCode eos, int level)
		{
			for (int i = start; i < end; i++)
			{
				BidiCode kind = this.glyphs[i].Kind;
				if (kind == BidiCode.Code17 || kind == BidiCode.Code18 || kind == BidiCode.Code15 || kind == BidiCode.Code16)
				{
					int j = i;
					int num = this.FindRunLimit(j, end, new BidiCode[]
					{
						BidiCode.Code15,
						BidiCode.Code16,
						BidiCode.Code17,
						BidiCode.Code18
					});
					BidiCode leading;
					if (j == start)
					{
						leading = sos;
					}
					else
					{
						leading = this.glyphs[j - 1].Kind;
						if (leading == BidiCode.Code11 || leading == BidiCode.Code08)
						{
							leading = BidiCode.Code03;
						}
					}
					BidiCode trailing;
					if (num == end)
					{
						trailing = eos;
					}
					else
					{
						trailing = this.glyphs[num].Kind;
						if (trailing == BidiCode.Code11 || trailing == BidiCode.Code08)
						{
							trailing = BidiCode.Code03;
						}
					}
					BidiCode resolved;
					if (leading == trailing)
					{
						resolved = leading;
					}
					else
					{
						resolved = TextShaper.DirectionOfLevel(level);
					}
					this.SetKinds(j, num, resolved);
					i = num;
				}
			}
		}

		/// <summary>
		/// The increment is added to each cell's stored Level; the level argument only chooses the
		/// branch. At an even level Code03 adds 1 and Code11 or Code08 add 2, so a Code08 cell at
		/// level 0 reaches 2.
		/// </summary>
		private void ResolveImplicitLevels(int start, int end, int level)
		{
			if ((level & 1) == 0)
			{
				for (int i = start; i < end; i++)
				{
					BidiCode kind = this.glyphs[i].Kind;
					if (kind == BidiCode.Code03)
					{
						ref BidiCell ptr = ref this.glyphs[i];
						ptr.Level += 1;
					}
					else if (kind == BidiCode.Code11 || kind == BidiCode.Code08)
					{
						ref BidiCell ptr2 = ref this.glyphs[i];
						ptr2.Level += 2;
					}
				}
				return;
			}
			for (int j = start; j < end; j++)
			{
				BidiCode kind2 = this.glyphs[j].Kind;
				if (kind2 == BidiCode.Code00 || kind2 == BidiCode.Code11 || kind2 == BidiCode.Code08)
				{
					ref BidiCell ptr3 = ref this.glyphs[j];
					ptr3.Level += 1;
				}
			}
		}

		/// <summary>
		/// Odd levels map to Code03, even levels to Code00.
		/// </summary>
		private static BidiCode DirectionOfLevel(int level)
		{
			if ((level & 1) != 0)
			{
				return BidiCode.Code03;
			}
			return BidiCode.Code00;
		}

		/// <summary>
		/// Returns the first index from index onward whose kind is not in validSet, or limit if
		/// every cell up to limit matches or index is already at or past limit.
		/// </summary>
		private int FindRunLimit(int index, int limit, BidiCode[] validSet)
		{
			index--;
			bool flag = false;
			while (++index < limit)
			{
				BidiCode kind = this.glyphs[index].Kind;
				flag = false;
				for (int i = 0; i < validSet.Length; i++)
				{
					if (kind == validSet[i])
					{
						flag = true;
					}
				}
				if (!flag)
				{
					return index;
				}
			}
			return limit;
		}

		/// <summary>
		/// Half-open: end itself is not written.
		/// </summary>
		private void SetKinds(int start, int end, BidiCode kind)
		{
			for (int i = start; i < end; i++)
			{
				this.glyphs[i].Kind = kind;
			}
		}
	}
}
