/*
 * Remembers window bounds, maximized/minimized state and splitter positions per named form, and
 * persists them in the registry. SaveLocation snapshots a form into an in-memory dictionary. Save
 * writes the whole dictionary to the registry. RestoreLocation loads the registry on its first
 * call and applies a stored entry to a form, clamping it onto a screen. Splitter positions are
 * kept as fractions of the container size, so they scale when the form comes back at a different
 * size.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;

using Microsoft.Win32;

namespace ZenriVel.PixelEditor
{
	/// <summary>
	/// Saves and restores window positions during program sessions.
	/// </summary>

	public class FormLocation
	{
		public Point Location { get; set; }
		public Size Size { get; set; }
		public bool Maximized { get; set; }
		public bool Minimized { get; set; }

		public static FormLocation Save(Form form)
		{
			FormLocation fl = new FormLocation();

			// When maximized or minimized, Location and Size describe that state, so RestoreBounds
			// is stored instead to get the normal-window rectangle.
			if (form.WindowState == FormWindowState.Maximized)
			{
				fl.Location = form.RestoreBounds.Location;
				fl.Size = form.RestoreBounds.Size;
				fl.Maximized = true;
				fl.Minimized = false;
			}
			else if (form.WindowState == FormWindowState.Normal)
			{
				fl.Location = form.Location;
				fl.Size = form.Size;
				fl.Maximized = false;
				fl.Minimized = false;
			}
			else
			{
				fl.Location = form.RestoreBounds.Location;
				fl.Size = form.RestoreBounds.Size;
				fl.Maximized = false;
				fl.Minimized = true;
			}

			IEnumerable<Control> splitContainers = form.GetAll(typeof(SplitContainer));
			foreach (SplitContainer split in splitContainers)
			{
				// A horizontal splitter divides height, a vertical one width; e.g. distance 100 in
				// a 400-pixel-high container stores 0.25.
				double total = (split.Orientation == Orientation.Horizontal) ? split.Height : split.Width;
				fl.SplitContainerPct[split.Name] = (total <= 0.0) ? 0 : (double)split.SplitterDistance / total;
			}

			return fl;
		}

		/// <summary>
		/// Keyed by SplitContainer.Name, so two containers with the same name on one form share a
		/// single entry.
		/// </summary>
		public Dictionary<string, double> SplitContainerPct = new Dictionary<string, double>();
	}

	public static class FormLocations
	{
		/// <summary>
		/// Names are compared case-insensitively, the same way registry subkey names are.
		/// </summary>
		private static readonly Dictionary<string, FormLocation> dicLocations = new Dictionary<string, FormLocation>(StringComparer.OrdinalIgnoreCase);

		private static bool fileLoaded = false;


		/// <summary>
		/// Backslashes are removed because CreateSubKey treats them as path separators and would
		/// nest keys instead of making one per form.
		/// </summary>
		private static string FixName(string name)
		{
			return name.Replace("\\", "");
		}

		public static void SaveLocation(Form form, string name)
		{
			dicLocations[FixName(name)] = FormLocation.Save(form);
		}

		public static void RestoreLocation(Form form, string name)
		{
			// Lazy one-time load; Load sets the flag itself, so later calls never read the
			// registry again.
			if (!fileLoaded)
				Load();

			string fixedName = FixName(name);

			if (!dicLocations.ContainsKey(fixedName))
				return;

			FormLocation fl = dicLocations[fixedName];

			// Fixed dialogs keep their designed size and position, so a stored entry for them is
			// ignored.
			if (form.FormBorderStyle == FormBorderStyle.FixedDialog)
				return;

			Rectangle bounds = ConstrainToScreen(new Rectangle(fl.Location, fl.Size));

			form.Location = bounds.Location;
			form.Size = bounds.Size;

			// Bounds are set first so the restored normal size stays behind the maximized window.
			// A stored Minimized flag is not applied.
			if (fl.Maximized)
			{
				form.WindowState = FormWindowState.Maximized;
			}

			IEnumerable<Control> splitContainers = form.GetAll(typeof(SplitContainer));
			foreach (SplitContainer split in splitContainers)
			{
				if (fl.SplitContainerPct.ContainsKey(split.Name))
				{
					double total = (split.Orientation == Orientation.Horizontal) ? split.Height : split.Width;
					// Turns the stored fraction back into pixels for the current size, e.g. 0.25
					// of a 600-pixel height gives 150.
					split.SplitterDistance = (int)Math.Round(fl.SplitContainerPct[split.Name] * total);
				}
			}
		}

		/// <summary>
		/// Searches recursively and returns deeper descendants before direct children. The filter
		/// matches the exact type only, so subclasses of the given type are left out.
		/// </summary>
		public static IEnumerable<Control> GetAll(this Control control, Type type)
		{
			var controls = control.Controls.Cast<Control>();

			return controls.SelectMany(ctrl => ctrl.GetAll(type))
									.Concat(controls)
									.Where(c => c.GetType() == type);
		}

		/// <summary>
		/// Shrinks the rectangle to fit the working area of the screen it overlaps most, then
		/// slides it inside. E.g. area 1920x1040 and bounds (1800,-50,400,300) give left
		/// min(1520,1800)=1520 and top min(740,0)=0.
		/// </summary>
		private static Rectangle ConstrainToScreen(Rectangle bounds)
		{
			Screen screen = Screen.FromRectangle(bounds);
			Rectangle workingArea = screen.WorkingArea;

			int width = Math.Min(bounds.Width, workingArea.Width);
			int height = Math.Min(bounds.Height, workingArea.Height);
			// move the top,left corner within the Rectangle parameters
			int left = Math.Min(workingArea.Right - width, Math.Max(bounds.Left, workingArea.Left));
			int top = Math.Min(workingArea.Bottom - height, Math.Max(bounds.Top, workingArea.Top));

			return new Rectangle(left, top, width, height);
		}

		public static void Save()
		{
			var converterPoint = System.ComponentModel.TypeDescriptor.GetConverter(typeof(Point));
			var converterSize = System.ComponentModel.TypeDescriptor.GetConverter(typeof(Size));

			// A null key skips saving entirely; each form becomes a subkey with text values plus a
			// SplitContainers subkey of fractions.
			using (RegistryKey windowLocationKey = PE_Registry.WindowLocationKeyForWriting)
			{
				if (windowLocationKey != null)
				{
					foreach (var pair in dicLocations)
					{
						using (RegistryKey formLoc = windowLocationKey.CreateSubKey(pair.Key))
						{
							formLoc.SetValue("Location", converterPoint.ConvertToString(pair.Value.Location));
							formLoc.SetValue("Size", converterSize.ConvertToString(pair.Value.Size));
							formLoc.SetValue("Maximized", pair.Value.Maximized.ToString());
							formLoc.SetValue("Minimized", pair.Value.Minimized.ToString());

							using (RegistryKey splik = formLoc.CreateSubKey("SplitContainers"))
							{
								foreach (var split in pair.Value.SplitContainerPct)
								{
									splik.SetValue(split.Key, split.Value);
								}
							}
						}
					}
				}
			}
		}

		public static void Load()
		{

			var converterPoint = System.ComponentModel.TypeDescriptor.GetConverter(typeof(Point));
			var converterSize = System.ComponentModel.TypeDescriptor.GetConverter(typeof(Size));

			FormLocation location = null;
			// Set before reading, so an exception while reading still prevents any later automatic
			// reload.
			fileLoaded = true;

			using (RegistryKey windowLocationKey = PE_Registry.WindowLocationKeyForReading)
			{
				if (windowLocationKey != null)
				{
					foreach (string formName in windowLocationKey.GetSubKeyNames())
					{
						using (RegistryKey formLoc = windowLocationKey.OpenSubKey(formName))
						{
							location = new FormLocation();
							// Values are read back as the strings Save wrote and parsed with the
							// same TypeConverters.
							location.Location = (Point)converterPoint.ConvertFromString((string)formLoc.GetValue("Location"));
							location.Size = (Size)converterSize.ConvertFromString((string)formLoc.GetValue("Size"));
							location.Maximized = Convert.ToBoolean(formLoc.GetValue("Maximized"));
							location.Minimized = Convert.ToBoolean(formLoc.GetValue("Minimized"));

							dicLocations.Add(formName, location);

							using (RegistryKey splik = formLoc.OpenSubKey("SplitContainers"))
							{
								if (splik != null)
								{
									foreach (string split in splik.GetValueNames())
									{
										// Skips the unnamed default value of the SplitContainers
										// key.
										if (!String.IsNullOrEmpty(split))
										{
											double val = Convert.ToDouble(splik.GetValue(split));
											location.SplitContainerPct[split] = val;
										}
									}
								}
							}
						}
					}
				}
			}
		}

		/// <summary>
		/// Clears only the in-memory entries; the registry is untouched and, once loaded, is not
		/// reread.
		/// </summary>
		public static void Clear()
		{
			dicLocations.Clear();
		}
	}


}
