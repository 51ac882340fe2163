// Stands in for ObjectListView (FastObjectListView, OLVColumn, OLVListItem) on a plain WinForms ListView:
// each row shows one model object, each column the member its AspectName names, read by reflection.
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;

namespace BrightIdeasSoftware
{
	public class ObjectListView : ListView, ISupportInitialize
	{
		public enum ColumnSelectBehaviour
		{
			Submenu
		}

		private readonly ArrayList objects = new ArrayList();

		public List<OLVColumn> AllColumns { get; } = new List<OLVColumn>();

		/// <summary>
		/// The bool member of the row object that gives a row's first check state.
		/// </summary>
		public string CheckedAspectName { get; set; }

		public bool CellEditUseWholeCell { get; set; }

		public bool HeaderUsesThemes { get; set; }

		public bool HeaderWordWrap { get; set; }

		public Color HighlightBackgroundColor { get; set; }

		public Color HighlightForegroundColor { get; set; }

		public bool IncludeColumnHeadersInCopy { get; set; }

		public int RowHeight { get; set; }

		public ColumnSelectBehaviour SelectColumnsOnRightClickBehaviour { get; set; }

		public bool ShowImagesOnSubItems { get; set; }

		public bool UseSubItemCheckBoxes { get; set; }

		// The rows are real ListView items, so the base list never runs in virtual mode.
		public new bool VirtualMode { get; set; }

		public IEnumerable Objects
		{
			get
			{
				return objects;
			}
		}

		public IList CheckedObjects
		{
			get
			{
				return CheckedItems.Cast<OLVListItem>().Select(item => item.RowObject).ToList();
			}
		}

		public object SelectedObject
		{
			get
			{
				return SelectedItem?.RowObject;
			}
		}

		public OLVListItem SelectedItem
		{
			get
			{
				return SelectedItems.Count > 0 ? (OLVListItem)SelectedItems[0] : null;
			}
			set
			{
				SelectedItems.Clear();
				if (value != null)
				{
					value.Selected = true;
					value.Focused = true;
				}
			}
		}

		public int SelectedIndex
		{
			get
			{
				return SelectedIndices.Count > 0 ? SelectedIndices[0] : -1;
			}
			set
			{
				SelectedItem = value >= 0 && value < Items.Count ? (OLVListItem)Items[value] : null;
			}
		}

		public void SetObjects(IEnumerable collection)
		{
			objects.Clear();
			Items.Clear();
			AddObjects(collection == null ? new ArrayList() : EnumerableToArray(collection, false));
		}

		public void AddObjects(ICollection modelObjects)
		{
			BeginUpdate();
			foreach (object model in modelObjects)
			{
				objects.Add(model);
				OLVListItem item = new OLVListItem(model);
				FillItem(item);
				object isChecked = GetAspect(model, CheckedAspectName);
				item.Checked = isChecked is bool && (bool)isChecked;
				Items.Add(item);
			}
			EndUpdate();
		}

		public void RefreshObject(object modelObject)
		{
			foreach (OLVListItem item in Items.Cast<OLVListItem>().Where(item => item.RowObject == modelObject))
			{
				FillItem(item);
			}
		}

		public void RefreshObjects(IList modelObjects)
		{
			foreach (object model in modelObjects)
			{
				RefreshObject(model);
			}
		}

		public void UncheckObjects(IEnumerable modelObjects)
		{
			ArrayList models = EnumerableToArray(modelObjects, false);
			foreach (OLVListItem item in Items.Cast<OLVListItem>().Where(item => models.Contains(item.RowObject)))
			{
				item.Checked = false;
			}
		}

		public static ArrayList EnumerableToArray(IEnumerable collection, bool alwaysCreate)
		{
			if (!alwaysCreate && collection is ArrayList list)
			{
				return list;
			}
			return new ArrayList(collection.Cast<object>().ToList());
		}

		/// <summary>
		/// Sets the item's text and one sub-item per column from the columns' aspects.
		/// </summary>
		private void FillItem(OLVListItem item)
		{
			string[] texts = Columns.Cast<ColumnHeader>().Select(column => (column as OLVColumn)?.GetAspectText(item.RowObject) ?? "").ToArray();
			item.SubItems.Clear();
			item.Text = texts.Length > 0 ? texts[0] : "";
			for (int i = 1; i < texts.Length; i++)
			{
				item.SubItems.Add(texts[i]);
			}
		}

		/// <summary>
		/// The value of the public property, field or parameterless method of that name; null when there is none.
		/// </summary>
		internal static object GetAspect(object model, string aspectName)
		{
			if (model == null || string.IsNullOrEmpty(aspectName))
			{
				return null;
			}
			Type type = model.GetType();
			PropertyInfo property = type.GetProperty(aspectName);
			if (property != null)
			{
				return property.GetValue(model);
			}
			FieldInfo field = type.GetField(aspectName);
			if (field != null)
			{
				return field.GetValue(model);
			}
			MethodInfo method = type.GetMethod(aspectName, Type.EmptyTypes);
			return method?.Invoke(model, null);
		}

		/// <summary>
		/// A column that fills free space takes the width the other columns leave.
		/// </summary>
		protected override void OnSizeChanged(EventArgs e)
		{
			base.OnSizeChanged(e);
			foreach (OLVColumn column in Columns.OfType<OLVColumn>().Where(column => column.FillsFreeSpace))
			{
				column.Width = Math.Max(30, ClientSize.Width - Columns.Cast<ColumnHeader>().Where(other => other != column).Sum(other => other.Width));
			}
		}

		public void BeginInit()
		{
		}

		public void EndInit()
		{
		}
	}

	public class FastObjectListView : ObjectListView
	{
	}

	public class OLVColumn : ColumnHeader
	{
		public string AspectName { get; set; }

		public bool FillsFreeSpace { get; set; }

		public bool Groupable { get; set; }

		public Color HeaderForeColor { get; set; }

		internal string GetAspectText(object model)
		{
			return ObjectListView.GetAspect(model, AspectName)?.ToString() ?? "";
		}
	}

	public class OLVListItem : ListViewItem
	{
		public OLVListItem(object rowObject)
		{
			RowObject = rowObject;
		}

		public object RowObject { get; }
	}
}
