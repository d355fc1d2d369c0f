using System;
using System.IO;
using System.Reflection;
using main;
using Xunit;

namespace tests
{
	public class DataTests
	{
		/// <summary>Each table's first row in src/res/7 is what the game holds after the start.</summary>
		[Theory]
		[InlineData("ShelfData", "shelfData_")]
		[InlineData("GuestData", "guestData_")]
		[InlineData("EventData", "eventData_")]
		public void TableRowsAreReadFromTheResourceFiles(string table, string field)
		{
			Game.Start();
			string[] lines = Array.FindAll(File.ReadAllLines(Path.Combine(AppContext.BaseDirectory, "res", "7", table + ".txt")),
				l => l.Length > 0 && !l.StartsWith("#"));
			string[] columns = lines[0].Split('\t');
			string[] cells = lines[1].Split('\t');
			Array rows = (Array)typeof(AppData).GetField(field).GetValue(AppData.GetInstance());
			Assert.Equal(lines.Length - 1, rows.Length);
			object row = rows.GetValue(0);
			for (int i = 0; i < columns.Length; i++)
			{
				object value = row.GetType().GetField(columns[i]).GetValue(row);
				if (value is int || value is long || value is string)
				{
					Assert.Equal(cells[i].Replace("\\n", "\n"), value.ToString());
				}
			}
		}
	}
}
