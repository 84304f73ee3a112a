/*
 * Wraps one Printhead model object and turns its fields into display strings and a status
 * Notification for a view. Each property reads the wrapped printhead on every call and falls back
 * to "-" when it is null or a field is empty. Localized text comes from an ILiteralStringLocator
 * fetched through ServiceLocator. IsAlteredOrNonHPPrinthead is the shared check that overrides the
 * name, status and warranty output. The two static Localize methods also work without an instance.
 */
using Com.Hp.Evraria.Lfp.Pu.Axl.Config;
using Com.Hp.Evraria.Lfp.Pu.Axl.Model;
using Com.Hp.Evraria.Lfp.Pu.Axl.Services;
using Com.Hp.Evraria.Lfp.Pu.Axl.Utils;
using System;
using System.Globalization;

namespace Com.Hp.Evraria.Lfp.Pu.Axl.ViewModel
{
	public class PrintheadVM
	{
		#region Fields

		/// <summary>
		/// May be null. Every property guards against that, but IsAlteredOrNonHPPrinthead and
		/// IsNotOnWarrantyPrinthead read it directly, so they require a non-null printhead.
		/// </summary>
		private Printhead phead;

		#endregion

		#region Constructors
		public PrintheadVM(Printhead printhead)
		{
			phead = printhead;
		}
		#endregion

		#region Properties

		public string Label
		{
			get
			{
				string s = "-";
				if (phead != null)
				{
					s = TranslateSuppliesColorToLabel(phead.Label);
				}
				return s;
			}
		}

		public string Name
		{
			get
			{
				string s = "-";
				if (phead != null)
				{
					if (!string.IsNullOrEmpty(phead.Name))
					{
						s = phead.Name;
					}
				}

				// An absent or empty name reaches here as "-", and LocalizePrintheadName returns
				// "-" unchanged for it.
				s = LocalizePrintheadName(s, ServiceLocator.GetService<ILiteralStringLocator>());
				if (phead != null && IsAlteredOrNonHPPrinthead())
				{
					// TrimStart with a character array strips any leading 'H', 'P' or space
					// characters, not the literal prefix. The flagged name is then marked with "--
					// ", so an empty name on a flagged printhead shows as "-- -".
					return "-- "+s.TrimStart("HP ".ToCharArray());
				}
				
				return s;
			}
		}

		public Notification Status
		{
			get
			{
				// Stays Unknown when there is no printhead; it falls into the default branch of
				// LocalizePrintheadStatus and yields "-" with Warning severity.
				PrintHeadStatus ph = PrintHeadStatus.Unknown;
				if (phead != null)
				{
					// A non-HP marker or status replaces the reported status, so the marker bit
					// alone is enough to produce the non-HP ink notification.
					if(IsAlteredOrNonHPPrinthead())
					{
						ph = PrintHeadStatus.NonHP;
					}
					else
					{
						ph = phead.Status;
					}
				}

				return LocalizePrintheadStatus(ph, ServiceLocator.GetService<ILiteralStringLocator>());

			}
		}

		public bool IsUnknownStatus
		{
			get
			{
				// "-" is the Info text LocalizePrintheadStatus produces for unmapped statuses or
				// when no locator is available.
				if (String.Compare(Status.Info, "-", StringComparison.OrdinalIgnoreCase) == 0)
				{
					return true;
				}
				else
				{
					return false;
				}
			}
		}

		public string ExpirationDate
		{
			get
			{
				string s = "-";
				if (phead != null)
				{
					// The out-of-warranty text takes precedence over any stored date.
					if (phead.WarrantyStatus == WarrantyStatus.NotOnWarranty || IsAlteredOrNonHPPrinthead())
					{
						s = ServiceLocator.GetService<ILiteralStringLocator>().GetStringNames("litOutOfWarrantyLowerCase");
					}
					else if (phead.ExpirationDate.ToString("yyyy-MM-dd", CultureInfo.InvariantCulture) != "1001-01-01")
					{
						// Reached only when the date is not 1001-01-01. A date of 1001-01-01
						// leaves the result at "-".
						s = phead.ExpirationDate.ToString(FuturamaConfiguration.CurrentCulture.DateTimeFormat.ShortDatePattern, CultureInfo.CurrentCulture);

						// A 1970-01-01 date is shown as unknown. The comparison is made between
						// strings formatted with the same short date pattern, not between DateTime
						// values.
						DateTime gioDefaultWarrantyDate = new DateTime(1970, 1, 1);
						string gioDefaultWarrantyDateString = gioDefaultWarrantyDate.ToString(FuturamaConfiguration.CurrentCulture.DateTimeFormat.ShortDatePattern, CultureInfo.CurrentCulture);

						if (s == gioDefaultWarrantyDateString)
							s = ServiceLocator.GetService<ILiteralStringLocator>().GetStringNames("litUnknown");
					}
				}
				return s;
			}
		}

		public string ProductNumber
		{
			get
			{
				string prodNum = "-";
				if (phead != null)
				{
					if (!string.IsNullOrEmpty(phead.ProductNumber))
					{
						prodNum = phead.ProductNumber;
					}
				}
				return prodNum;
			}
		}


		private static string TranslateSuppliesColorToLabel(SuppliesColors color)
		{
			string lbl = string.Empty;
			// Each set flag appends its code in this fixed order. For example, Cyan|Magenta|Yellow
			// gives "CMY" and Cyan|Black gives "CK". Blue, B1 and B2 all append "B", so the label
			// can repeat letters. A value with none of these bits set yields an empty string.
			if ((color & SuppliesColors.DarkGray) != SuppliesColors.Unknown)
			{
				lbl += "DG";
			}
			if ((color & SuppliesColors.Gray) != SuppliesColors.Unknown)
			{
				lbl += "G";
			}
			if ((color & SuppliesColors.LightMagenta) != SuppliesColors.Unknown)
			{
				lbl += "LM";
			}
			if ((color & SuppliesColors.PhotoBlack) != SuppliesColors.Unknown)
			{
				lbl += "PK";
			}
			if ((color & SuppliesColors.LightGray) != SuppliesColors.Unknown)
			{
				lbl += "LG";
			}
			if ((color & SuppliesColors.Cyan) != SuppliesColors.Unknown)
			{
				lbl += "C";
			}
			if ((color & SuppliesColors.Magenta) != SuppliesColors.Unknown)
			{
				lbl += "M";
			}
			if ((color & SuppliesColors.MatteBlack) != SuppliesColors.Unknown)
			{
				lbl += "MK";
			}
			if ((color & SuppliesColors.Yellow) != SuppliesColors.Unknown)
			{
				lbl += "Y";
			}
			if ((color & SuppliesColors.Red) != SuppliesColors.Unknown)
			{
				lbl += "R";
			}
			if ((color & SuppliesColors.Green) != SuppliesColors.Unknown)
			{
				lbl += "GN";
			}
			if ((color & SuppliesColors.Blue) != SuppliesColors.Unknown)
			{
				lbl += "B";
			}
			if ((color & SuppliesColors.LightCyan) != SuppliesColors.Unknown)
			{
				lbl += "LC";
			}
			if ((color & SuppliesColors.Orange) != SuppliesColors.Unknown)
			{
				lbl += "O";
			}
			if ((color & SuppliesColors.GlossEnhancer) != SuppliesColors.Unknown)
			{
				lbl += "E";
			}
			if ((color & SuppliesColors.Violet) != SuppliesColors.Unknown)
			{
				lbl += "V";
			}
			if ((color & SuppliesColors.B1) != SuppliesColors.Unknown)
			{
				lbl += "B";
			}
			if ((color & SuppliesColors.B2) != SuppliesColors.Unknown)
			{
				lbl += "B";
			}
			if ((color & SuppliesColors.Black) != SuppliesColors.Unknown)
			{
				lbl += "K";
			}
			if ((color & SuppliesColors.ChromaticRed) != SuppliesColors.Unknown)
			{
				lbl += "CR";
			}
			if ((color & SuppliesColors.ChromaticBlue) != SuppliesColors.Unknown)
			{
				lbl += "CB";
			}
			if ((color & SuppliesColors.ChromaticGreen) != SuppliesColors.Unknown)
			{
				lbl += "CG";
			}
			return lbl;
		}

		#endregion

		#region Methods

		public static string LocalizePrintheadName(string numberName, ILiteralStringLocator locator)
		{
			string s = "-";

			if (numberName != null)
			{
				// The prefix is detected ordinally, but TrimStart removes every leading H, P and
				// space character. "HP 72" becomes "72", while "HP HP5" becomes "5".
				if (numberName.StartsWith("HP ", StringComparison.Ordinal))
				{
					numberName = numberName.TrimStart("HP ".ToCharArray());
				}
			}

			// "-" and a missing locator both return "-". Otherwise the number is inserted into the
			// localized "litNamePrinthead" format string.
			if (locator != null && numberName != "-")
			{
				s = string.Format(CultureInfo.InvariantCulture, locator.GetStringNames("litNamePrinthead"), numberName);
			}
			return s;
		}

		public static Notification LocalizePrintheadStatus(PrintHeadStatus status, ILiteralStringLocator locator)
		{
			// Returned unchanged when no locator is supplied.
			Notification notification = new Notification("-", Severity.Warning);
			if (locator != null)
			{
				// Groups statuses into OK, non-HP ink, incompatible, generic error, wrong slot,
				// missing, low ink and expired. Any other status, including Unknown, falls to the
				// "-" default.
				switch (status)
				{
					case PrintHeadStatus.Working:
					case PrintHeadStatus.Used:
					case PrintHeadStatus.NewGenuineHP:
						notification = new Notification(locator.GetStringNames("litOkAllRight"), Severity.Ok);
						break;
					case PrintHeadStatus.NonHP:
					case PrintHeadStatus.RefilledBlack:
					case PrintHeadStatus.RefilledColor:
					case PrintHeadStatus.Refilled:
					case PrintHeadStatus.CounterfeitBlack:
					case PrintHeadStatus.CounterfeitColor:
						notification = new Notification(locator.GetStringNames("litNonHPInk"), Severity.Warning);
						break;
					case PrintHeadStatus.IncompatibleConsumable:
					case PrintHeadStatus.IncorrectConsumable:
						notification = new Notification(locator.GetStringNames("litStatusSuppliesIncompatible"), Severity.Error);
						break;
					case PrintHeadStatus.InvalidStatus:
					case PrintHeadStatus.PendingRemove:
					case PrintHeadStatus.PendingReplace:
					case PrintHeadStatus.PendingReseat:
					case PrintHeadStatus.Failed:
					case PrintHeadStatus.MisInstalled:
						notification = new Notification(locator.GetStringNames("litError"), Severity.Error);
						break;
					case PrintHeadStatus.InWrongSlot:
						notification = new Notification(locator.GetStringNames("litStatusSuppliesWrongSlot"), Severity.Error);
						break;
					case PrintHeadStatus.NotPresent:
						notification = new Notification(locator.GetStringNames("litStatusSuppliesMissing"), Severity.Error);
						break;
					case PrintHeadStatus.InkLowToStartUp:
					case PrintHeadStatus.Low:
						notification = new Notification(locator.GetStringNames("litStatusSuppliesLowInk"), Severity.Warning);
						break;
					case PrintHeadStatus.Expired:
						notification = new Notification(locator.GetStringNames("litStatusSuppliesExpired"), Severity.Warning);
						break;
					default:
						notification = new Notification("-", Severity.Warning);
						break;
				}
			}
			return notification;
		}
		
		public bool IsAlteredOrNonHPPrinthead()
		{
			bool status = false;
			// The persistent marker bit is checked first. Only when it is clear does the current
			// status decide, using the same six statuses that LocalizePrintheadStatus maps to the
			// non-HP ink message.
			if ((phead.PersistentMarkerState & PrintheadPersistentMarkerState.NonHP) != 0)
			{
				status = true;
			}
			else
			{
				switch (phead.Status)
				{
					case PrintHeadStatus.NonHP:
					case PrintHeadStatus.RefilledBlack:
					case PrintHeadStatus.RefilledColor:
					case PrintHeadStatus.CounterfeitBlack:
					case PrintHeadStatus.CounterfeitColor:
					case PrintHeadStatus.Refilled:
						status = true;
						break;

					default:
						status = false;
						break;
				}
			}

			return status;
		}

		public bool IsNotOnWarrantyPrinthead()
		{
			bool status = false;
			// Only the Expired persistent marker bit is consulted. Neither the Status nor
			// WarrantyStatus values affect this result.
			if ((phead.PersistentMarkerState & PrintheadPersistentMarkerState.Expired) != 0)
			{
				status = true;
			}
			else
			{
				status = false;
			}

			return status;
		}
		#endregion

	}
}
