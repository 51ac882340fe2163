// Stands in for the ESE header-dump tool that the reader runs (RunExternalTool): prints the header of a database
// file of the ESE stand-in's XML format (stubs/ManagedEsent), arguments VariableNames.EDBDOSCMDSTART then the path.
using System;
using System.Linq;
using System.Xml.Linq;
using dramezo;

namespace EdbHeaderTool
{
	public static class Program
	{
		public static int Main(string[] args)
		{
			// The path may hold spaces, so it is every argument after the command; trailing NULs are dropped.
			string path = string.Join(" ", args.Skip(1)).Trim('\0', ' ');
			try
			{
				if (args.Length < 2 || args[0] != VariableNames.EDBDOSCMDSTART.Trim())
				{
					throw new ArgumentException("usage " + VariableNames.EDBDOSCMDSTART + "<database>");
				}
				XElement root = XDocument.Load(path).Root;
				if (root.Name != "database")
				{
					throw new FormatException("not a database file");
				}
				int pageSize = (int)root.Attribute("pageSize");
				Console.WriteLine("Database" + VariableNames.HEADERRENPLACE3 + " " + path);
				Console.WriteLine("Tables" + VariableNames.HEADERRENPLACE3 + " " + root.Elements("table").Count());
				Console.WriteLine(VariableNames.DOSSUCCESSLOGSTRING + ", database page size" + VariableNames.HEADERRENPLACE3 + " " + pageSize);
				return 0;
			}
			catch (Exception e)
			{
				Console.WriteLine(VariableNames.DOSFAILEDLOGSTRING + VariableNames.HEADERRENPLACE3 + " " + e.Message.Replace(VariableNames.HEADERRENPLACE3, " "));
				return 1;
			}
		}
	}
}
