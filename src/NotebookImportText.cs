using System.Collections.Generic;
using System;
using System.Linq;
using UnityEngine;

/// <summary>
/// Loads the outcrop spreadsheet into Row objects and searches them by exact field match.
/// </summary>
public class NotebookImportText : MonoBehaviour {
  // This maps to the TextAsset object that is in the same
  // gameObject as this script.
  public TextAsset file;
  private bool isLoaded = false;

  // This List holds all the rows
  private List<Row> rowList = new List<Row>();
  void Start () {
    // Load the data on Start.
    Load(file);
  }
  public bool IsLoaded() {
    return isLoaded;
  }

  public List<Row> GetRowList() {
    return rowList;
  }

  /// <summary>
  /// Row 0 is the header and is skipped; each later row needs at least seven columns, in the order
  /// of the Row fields, or indexing throws.
  /// </summary>
  public void Load(TextAsset csv) {
    // Clearing first makes a reload replace the rows rather than append duplicates.
    rowList.Clear();
	string[][] splitRows = CsvParser2.Parse(csv.text);
	for (int i = 1; i < splitRows.Length; i++){
		Row data = new Row();
		data.outcropName = splitRows[i][0];
		data.outcropDesc = splitRows[i][1];
		data.summary = splitRows[i][2];
		data.outcropImageText = splitRows[i][3];
		data.bedding = splitRows[i][4];
		data.cleavage = splitRows[i][5];
		data.lineation = splitRows[i][6];

		rowList.Add(data);
	}
    isLoaded = true;
  }

  public int NumRows() {
    return rowList.Count;
  }

  // Returns that "type" of row.
  public Row GetAt(int i) {
    // Returns null past the end instead of throwing; a negative i still throws.
    if (rowList.Count <= i) { return null; }
    return rowList[i];
  }

///// all search functions search the outcropName field

  // Finds an row and returns the first one.
  public Row Find_outcropname(string find) {
    // Exact, case-sensitive match; returns null when nothing matches, and only the first row when
    // names repeat.
    return rowList.Find(x => x.outcropName == find);
  }
  // Finds a "set" of rows, and returns that List.
  public List<Row> FindAll_outcropname(string find) {
           return rowList.FindAll(x => x.outcropName == find);
       }

/// all search functions search the outcropDesc field

  // Finds an row and returns the first one.
  public Row Find_outcropdesc(string find) {
    return rowList.Find(x => x.outcropDesc == find);
  }
  // Finds a "set" of rows, and returns that List.
  public List<Row> FindAll_outcropDesc(string find) {
           return rowList.FindAll(x => x.outcropDesc == find);
       }

/// all search functions search the summary field

  // Finds an row and returns the first one.
  public Row Find_summary(string find) {
    return rowList.Find(x => x.summary == find);
  }
  // Finds a "set" of rows, and returns that List.
  public List<Row> FindAll_summary(string find) {
           return rowList.FindAll(x => x.summary == find);
       }

    /// all search functions search the outcropImageText field

  // Finds a "set" of rows, and returns that List.
 public List<Row> FindAll_outcropImageText(string find) {
    return rowList.FindAll(x => x.outcropImageText == find);
  }

/// all search functions search the bedding field

  // Finds an row and returns the first one.
  public Row Find_bedding(string find) {
    return rowList.Find(x => x.bedding == find);
  }
  // Finds a "set" of rows, and returns that List.
  public List<Row> FindAll_bedding(string find) {
           return rowList.FindAll(x => x.bedding == find);
       }

    /// all search functions search the cleavage field

  // Finds an row and returns the first one.
  public Row Find_cleavage(string find) {
    return rowList.Find(x => x.cleavage == find);
  }
  // Finds a "set" of rows, and returns that List.
  public List<Row> FindAll_cleavage(string find) {
           return rowList.FindAll(x => x.cleavage == find);
       }

       /// all search functions search the lineation field

  // Finds an row and returns the first one.
  public Row Find_lineation(string find) {
    return rowList.Find(x => x.lineation == find);
  }
  // Finds a "set" of rows, and returns that List.
  public List<Row> FindAll_lineation(string find) {
           return rowList.FindAll(x => x.lineation == find);
       }

  // This is your data row class.
  // Load fills the fields by column position.

  public class Row {
    public string outcropName;
    public string outcropDesc;
    public string summary;
    public string outcropImageText;
    public string bedding;
    public string cleavage;
    public string lineation;
  }
}
