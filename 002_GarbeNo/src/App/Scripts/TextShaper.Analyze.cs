namespace App.Scripts
{
	using System.Collections.Generic;

	internal abstract partial class TextShaper
	{
		/// <summary>
		/// Deepest embedding level that explicit controls can open.
		/// </summary>
		private const byte MaxLevel = 61;

		/// <summary>
		/// Gives every glyph its character, class and embedding level by the Unicode bidirectional
		/// algorithm (explicit levels, then the weak, neutral and implicit rules on each level run),
		/// then lets the subclass reorder (ApplyRules) and prepare (Prepare) the result.
		/// </summary>
		private void Analyze()
		{
			for (int i = 0; i < this.text.Length; i++)
			{
				this.glyphs[i].Character = this.text[i];
				this.glyphs[i].Kind = CharacterClasses.GetBidiCode(this.text[i]);
			}
			BidiCell[] original = (BidiCell[])this.glyphs.Clone();

			this.ResolveExplicitLevels();

			// Embedding controls and boundary neutrals take no part in the rules that follow, so the
			// remaining glyphs are moved to the front and resolved there.
			List<int> kept = new List<int>();
			BidiCell[] cells = (BidiCell[])this.glyphs.Clone();
			for (int i = 0; i < cells.Length; i++)
			{
				if (!TextShaper.IsRemoved(cells[i].Kind))
				{
					this.glyphs[kept.Count] = cells[i];
					kept.Add(i);
				}
			}
			this.ResolveLevelRuns(kept.Count);

			// The removed glyphs go back to their places with the level of the glyph before them.
			int next = 0;
			byte level = this.baseLevel;
			for (int i = 0; i < cells.Length; i++)
			{
				if (next < kept.Count && kept[next] == i)
				{
					cells[i] = this.glyphs[next++];
				}
				else
				{
					cells[i].Level = level;
				}
				level = cells[i].Level;
			}
			cells.CopyTo(this.glyphs, 0);

			this.ResetSeparatorLevels(original);
			this.ApplyRules();
			this.Prepare();
		}

		private static bool IsRemoved(BidiCode kind)
		{
			switch (kind)
			{
			case BidiCode.Code01:
			case BidiCode.Code02:
			case BidiCode.Code05:
			case BidiCode.Code06:
			case BidiCode.Code07:
			case BidiCode.Code14:
				return true;
			}
			return false;
		}

		/// <summary>
		/// Sets each glyph's level from the embeddings and overrides around it; inside an override
		/// the glyph's class becomes that of the override's direction.
		/// </summary>
		private void ResolveExplicitLevels()
		{
			Stack<byte> levels = new Stack<byte>();
			Stack<ControlKind> controls = new Stack<ControlKind>();
			byte level = this.baseLevel;
			ControlKind control = ControlKind.Normal;
			int overflow = 0;

			for (int i = 0; i < this.glyphs.Length; i++)
			{
				BidiCode kind = this.glyphs[i].Kind;
				switch (kind)
				{
				case BidiCode.Code01:
				case BidiCode.Code02:
				case BidiCode.Code05:
				case BidiCode.Code06:
				{
					bool rightToLeft = (kind == BidiCode.Code05 || kind == BidiCode.Code06);
					byte newLevel = (byte)(rightToLeft ? ((level + 1) | 1) : ((level + 2) & ~1));
					if (overflow == 0 && newLevel <= TextShaper.MaxLevel)
					{
						levels.Push(level);
						controls.Push(control);
						level = newLevel;
						control = ((kind == BidiCode.Code02 || kind == BidiCode.Code06) ? ControlKind.Override : ControlKind.Embedded);
					}
					else
					{
						overflow++;
					}
					break;
				}
				case BidiCode.Code07:
					if (overflow > 0)
					{
						overflow--;
					}
					else if (levels.Count > 0)
					{
						level = levels.Pop();
						control = controls.Pop();
					}
					break;
				case BidiCode.Code15:
					// A paragraph separator ends every embedding.
					levels.Clear();
					controls.Clear();
					overflow = 0;
					level = this.baseLevel;
					control = ControlKind.Normal;
					break;
				default:
					if (control == ControlKind.Override && !TextShaper.IsRemoved(kind))
					{
						this.glyphs[i].Kind = TextShaper.DirectionOfLevel(level);
					}
					break;
				}
				this.glyphs[i].Level = level;
				this.glyphs[i].Control = control;
			}
		}

		/// <summary>
		/// Resolves the first count glyphs run by run, a run being the glyphs of one level; the start
		/// and end classes of a run come from the higher of its level and the level next to it.
		/// </summary>
		private void ResolveLevelRuns(int count)
		{
			List<int> starts = new List<int>();
			for (int i = 0; i < count; i++)
			{
				if (i == 0 || this.glyphs[i].Level != this.glyphs[i - 1].Level)
				{
					starts.Add(i);
				}
			}
			byte[] runLevels = new byte[starts.Count];
			for (int r = 0; r < starts.Count; r++)
			{
				runLevels[r] = this.glyphs[starts[r]].Level;
			}

			for (int r = 0; r < starts.Count; r++)
			{
				int start = starts[r];
				int end = (r + 1 < starts.Count) ? starts[r + 1] : count;
				int level = runLevels[r];
				int before = (r == 0) ? this.baseLevel : runLevels[r - 1];
				int after = (r + 1 < starts.Count) ? runLevels[r + 1] : this.baseLevel;
				BidiCode sos = TextShaper.DirectionOfLevel(System.Math.Max(before, level));
				BidiCode eos = TextShaper.DirectionOfLevel(System.Math.Max(after, level));

				this.ResolveWeakTypes(start, end, sos, eos);
				this.ResolveNeutralTypes(start, end, sos, eos, level);
				this.ResolveImplicitLevels(start, end, level);
			}
		}

		/// <summary>
		/// Segment and paragraph separators, and the white space before them or at the end of the
		/// text, go back to the paragraph level; original holds each glyph's class before resolving.
		/// </summary>
		private void ResetSeparatorLevels(BidiCell[] original)
		{
			bool trailing = true;
			for (int i = original.Length - 1; i >= 0; i--)
			{
				BidiCode kind = original[i].Kind;
				if (kind == BidiCode.Code15 || kind == BidiCode.Code16)
				{
					this.glyphs[i].Level = this.baseLevel;
					trailing = true;
				}
				else if (trailing && (kind == BidiCode.Code17 || TextShaper.IsRemoved(kind)))
				{
					this.glyphs[i].Level = this.baseLevel;
				}
				else
				{
					trailing = false;
				}
			}
		}
	}
}
