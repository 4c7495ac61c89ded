using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using net.gartaren.BmCom;
using TelmeTec;

namespace BmCom
{
	/// <summary>
	/// Shows one FormRealTimeViewer for each mixer identity. The places of the viewers are kept in
	/// BmComApp.ChildWindowsGeometry as "identity,x,y;identity,x,y". In admin mode a viewer is
	/// shown for each stored mixer, the viewers can be dragged and closed, and their places are
	/// stored when the overview closes.
	/// </summary>
	public partial class FormRealTimeOverview : Form
	{
		private const int _Spacing = 6;

		private bool _Admin;
		private Dictionary<string, FormRealTimeViewer> _Viewers = new Dictionary<string, FormRealTimeViewer>();
		private Dictionary<string, Point> _StoredPlaces = new Dictionary<string, Point>();
		private List<string> _StoredOrder = new List<string>();

		public FormRealTimeOverview(bool Admin)
		{
			InitializeComponent();
			_Admin = Admin;

			this.Text = CurrentCulture._Sentences.FormRealTimeOverview_thisText;
			labelHint.Text = CurrentCulture._Sentences.FormRealTimeOverview_labelHint;
			labelHint.Visible = _Admin;

			ReadGeometry(BmComApp.Instance.ChildWindowsGeometry);
		}

		private void FormRealTimeOverview_Load(object sender, EventArgs e)
		{
			// The stored mixers are shown once the dialog runs: Mono disables every form that is
			// open when ShowDialog starts, and these viewers must stay usable for dragging.
			if (_Admin)
			{
				foreach (string identity in _StoredOrder)
				{
					RealTimeStatus status = new RealTimeStatus();
					status.MixerIdentity = identity;
					updateRealTimeViewer(status);
				}
			}
		}

		/// <summary>
		/// Shows the status in the viewer of its mixer identity; a viewer is created for an identity
		/// not seen before.
		/// </summary>
		public void updateRealTimeViewer(RealTimeStatus _RealTimeStatus)
		{
			if (_RealTimeStatus == null)
			{
				return;
			}
			string identity = (_RealTimeStatus.MixerIdentity == null) ? "" : _RealTimeStatus.MixerIdentity;
			FormRealTimeViewer viewer;
			if (_Viewers.TryGetValue(identity, out viewer) && !viewer.IsDisposed)
			{
				viewer.updateStatus(_RealTimeStatus);
				return;
			}
			viewer = new FormRealTimeViewer(_RealTimeStatus, _Admin);
			viewer.MixerIdentity = identity;
			viewer.TopLevel = false;
			viewer.FormClosed += new FormClosedEventHandler(viewer_FormClosed);
			panelViewers.Controls.Add(viewer);
			Point place;
			if (!_StoredPlaces.TryGetValue(identity, out place))
			{
				place = NextFreePlace(viewer.Size);
			}
			viewer.Location = new Point(place.X + panelViewers.AutoScrollPosition.X,
				place.Y + panelViewers.AutoScrollPosition.Y);
			_Viewers[identity] = viewer;
			viewer.Show();
		}

		/// <summary>
		/// Reads "identity,x,y" entries separated by ';'. Entries that cannot be read are skipped.
		/// The identity is everything before the last two commas.
		/// </summary>
		private void ReadGeometry(string geometry)
		{
			if (geometry == null)
			{
				return;
			}
			foreach (string entry in geometry.Split(';'))
			{
				int iy = entry.LastIndexOf(',');
				if (iy <= 0)
				{
					continue;
				}
				int ix = entry.LastIndexOf(',', iy - 1);
				if (ix < 0)
				{
					continue;
				}
				int x, y;
				if (!int.TryParse(entry.Substring(ix + 1, iy - ix - 1).Trim(), out x) ||
					!int.TryParse(entry.Substring(iy + 1).Trim(), out y))
				{
					continue;
				}
				string identity = entry.Substring(0, ix);
				if (!_StoredPlaces.ContainsKey(identity))
				{
					_StoredOrder.Add(identity);
				}
				_StoredPlaces[identity] = new Point(x, y);
			}
		}

		/// <summary>
		/// The first cell of a grid, row by row, that overlaps no shown viewer and no stored place.
		/// </summary>
		private Point NextFreePlace(Size size)
		{
			int cellWidth = size.Width + _Spacing;
			int cellHeight = size.Height + _Spacing;
			int columns = Math.Max(1, panelViewers.ClientSize.Width / cellWidth);
			for (int cell = 0; ; cell++)
			{
				Rectangle r = new Rectangle((cell % columns) * cellWidth, (cell / columns) * cellHeight,
					size.Width, size.Height);
				bool free = true;
				foreach (FormRealTimeViewer v in _Viewers.Values)
				{
					if (!v.IsDisposed && r.IntersectsWith(new Rectangle(PlaceOf(v), v.Size)))
					{
						free = false;
						break;
					}
				}
				foreach (Point p in _StoredPlaces.Values)
				{
					if (r.IntersectsWith(new Rectangle(p, size)))
					{
						free = false;
						break;
					}
				}
				if (free)
				{
					return r.Location;
				}
			}
		}

		/// <summary>
		/// A viewer's place in the panel, independent of scrolling.
		/// </summary>
		private Point PlaceOf(FormRealTimeViewer viewer)
		{
			return new Point(viewer.Location.X - panelViewers.AutoScrollPosition.X,
				viewer.Location.Y - panelViewers.AutoScrollPosition.Y);
		}

		private void viewer_FormClosed(object sender, FormClosedEventArgs e)
		{
			// A closed viewer's place is dropped; it is not stored again.
			FormRealTimeViewer viewer = (FormRealTimeViewer)sender;
			string identity = viewer.MixerIdentity;
			FormRealTimeViewer current;
			if (_Viewers.TryGetValue(identity, out current) && (current == viewer))
			{
				_Viewers.Remove(identity);
			}
			_StoredPlaces.Remove(identity);
		}

		private void FormRealTimeOverview_FormClosing(object sender, FormClosingEventArgs e)
		{
			if (!_Admin)
			{
				return;
			}
			System.Text.StringBuilder sb = new System.Text.StringBuilder();
			foreach (KeyValuePair<string, FormRealTimeViewer> pair in _Viewers)
			{
				if (pair.Value.IsDisposed)
				{
					continue;
				}
				Point p = PlaceOf(pair.Value);
				if (sb.Length > 0)
				{
					sb.Append(';');
				}
				sb.AppendFormat("{0},{1},{2}", pair.Key, p.X, p.Y);
			}
			BmComApp.Instance.ChildWindowsGeometry = sb.ToString();
			BmComApp.Instance.Save();
		}
	}
}
