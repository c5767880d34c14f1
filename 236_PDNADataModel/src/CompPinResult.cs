/*
 * Abstract base for the result of one component model after a simulation. It holds the analysed
 * model, an ID, a type label and the per-pin detail rows. Subclasses fill these in through
 * AnalyzeResult and report pass or fail through IsPassCritieria. The helpers find the virtual pin
 * results for a terminal's pins through CompPinResultUtils and turn each pin result into a
 * PinDetailResult labelled with its terminal kind. GetOwnNetwork finds which network result lists
 * this result.
 */
using System;
using System.Collections.Generic;
using System.Collections;
using System.Linq;

namespace PDNA.DataModel
{
    // One component comp pin to one terminal
    // One comp pin can have multiple terminals. For example power and ground.
    public abstract class CompPinResult
    {
        public CompPinModel PinModel { get; set; }
        public string ID { get; set; }
        public string ModelType { get; set; }
        public IEnumerable<PinDetailResult> PinDetailResults { get; set; }

		/// <summary>
		/// Virtual so subclasses can shape detail rows; the row is owned by this result and
		/// labelled with the kind string of the given terminal.
		/// </summary>
		protected virtual PinDetailResult CreatePinDetailResult(TerminalModel terminal, PinObjectResult pinResult)
		{
			var kind = PinModel.GetTerminalKind(terminal);
			return new PinDetailResult(this, GetTerminalString(kind), pinResult);
		}

		protected IEnumerable<VirtualPinResult> GetPinsResult(IEnumerable<VirtualPinResult> pinResults, IEnumerable<PinObject> pins)
		{
			return CompPinResultUtils.GetPinsResult(PinModel, pinResults, pins);
		}

		/// <summary>
		/// Power, Ground, In, Out and Ref use the enum name; the plus and minus kinds get a sign
		/// form, so InPlus becomes "In+". Any other kind throws.
		/// </summary>
		protected string GetTerminalString(TerminalKind kind)
        {
            switch (kind)
            {
                case TerminalKind.Power:
                case TerminalKind.Ground:
                case TerminalKind.In:
                case TerminalKind.Out:
                case TerminalKind.Ref:
                    return kind.ToString();
                case TerminalKind.InPlus:
                    return $"In+";
                case TerminalKind.InMinus:
                    return $"In-";
                case TerminalKind.OutPlus:
                    return $"Out+";
                case TerminalKind.OutMinus:
                    return $"Out-";
                default:
                    throw new Exception("Unknown terminal kind");
            }
        }

		/// <summary>
		/// Appends one detail row per pin result, in input order, to the caller's list.
		/// </summary>
		protected void BuildTerminalPinsDetailsResults(List<PinDetailResult> pinDetailResults, TerminalModel terminal, IEnumerable<PinObjectResult> terminalPinsResults)
		{
			foreach (var terminalPinsResult in terminalPinsResults)
			{
				pinDetailResults.Add(CreatePinDetailResult(terminal, terminalPinsResult));
			}
		}

		/// <summary>
		/// Equal designators are returned once; different ones are joined, so "A" and "B" give "A,
		/// B".
		/// </summary>
		protected string GetRefDes(string designator1, string designator2)
		{
			if (designator1 == designator2)
			{
				return designator1;
			}
			else
			{
				return $"{designator1}, {designator2}";
			}
		}

		/// <summary>
		/// Returns the first network result whose CompPinModelResults contains this object, or null
		/// when none does.
		/// </summary>
		public NetworkResult GetOwnNetwork(List<NetworkResult> networkResults)
		{
			foreach (var netRes in networkResults)
			{
				if (netRes.CompPinModelResults.Contains(this))
				{
					return netRes;
				}
			}
			return null;
		}

		public abstract string GetRefDes();

		public abstract void AnalyzeResult(IEnumerable<VirtualPinResult> pinResults);

        public abstract bool IsPassCritieria();
    }
}
