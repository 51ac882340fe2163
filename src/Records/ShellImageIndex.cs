/*
 * Caches one image-list index per file extension, so each extension's shell icon is fetched and
 * added only once. Keys are upper-cased, so .txt and .TXT share one entry. In two-list mode a
 * large icon goes into the first list and a small one into the second at the same index; the two
 * stay aligned only while nothing else adds to either list.
 */
using System;
using System.Collections;
using System.IO;
using System.Windows.Forms;

namespace App.Records
{
	public class ShellImageIndex
	{
		private Hashtable extensionIndexes;

		private ArrayList imageLists;

		private IconLoader.IconSize iconSize;

		private bool hasTwoLists;

		public ShellImageIndex(ImageList imageList, IconLoader.IconSize size)
		{
			this.extensionIndexes = new Hashtable();
			this.imageLists = new ArrayList();
			this.imageLists.Add(imageList);
			this.iconSize = size;
		}

		public ShellImageIndex(ImageList firstImageList, ImageList secondImageList)
		{
			this.extensionIndexes = new Hashtable();
			this.imageLists = new ArrayList();
			this.imageLists.Add(firstImageList);
			this.imageLists.Add(secondImageList);
			this.hasTwoLists = true;
		}

		private void AddExtension(string extension, int index)
		{
			this.extensionIndexes.Add(extension, index);
		}

		public int GetImageIndex(string path)
		{
			int index;
			if (!File.Exists(path))
			{
				throw new FileNotFoundException(StringTable.GetFileNotFoundMessage());
			}
			string[] parts = path.Split(new char[] { '.' });
			// The text after the last dot is the key, so "report.final.txt" gives "txt", and a
			// name with no dot uses the whole path.
			string extension = (string)parts.GetValue(parts.GetUpperBound(0));
			if (this.extensionIndexes.ContainsKey(extension.ToUpper()))
			{
				index = (int)this.extensionIndexes[extension.ToUpper()];
			}
			else
			{
				// The count before adding equals the new icon's index.
				index = ((ImageList)this.imageLists[0]).Images.Count;
				if (!this.hasTwoLists)
				{
					((ImageList)this.imageLists[0]).Images.Add(IconLoader.GetFileIcon(path, this.iconSize, false));
				}
				else
				{
					((ImageList)this.imageLists[0]).Images.Add(IconLoader.GetFileIcon(path, IconLoader.IconSize.Large, false));
					((ImageList)this.imageLists[1]).Images.Add(IconLoader.GetFileIcon(path, IconLoader.IconSize.Small, false));
				}
				this.AddExtension(extension.ToUpper(), index);
			}
			return index;
		}

		public void ClearImages()
		{
			foreach (ImageList imageList in this.imageLists)
			{
				imageList.Images.Clear();
			}
			// Clearing the cache together with the lists lets indexes restart at 0.
			this.extensionIndexes.Clear();
		}
	}
}
