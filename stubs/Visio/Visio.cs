// Stand-in for Visio's object model (Microsoft.Office.Interop.Visio): Visio can't be had here.
// Only the members that the plug-ins call, plus what a host needs to build a page of named shapes.
namespace Microsoft.Office.Interop.Visio {

    using System;
    using System.Collections;
    using System.Collections.Generic;
    using System.Globalization;
    using System.Runtime.InteropServices;

    public enum VisUnitCodes { visColor }

    public class Application {
        public Page ActivePage { get; set; }
        public int WindowHandle32 { get; set; }
    }//Application

    public class Page {
        private Shapes fShapes = new Shapes();
        public Shapes Shapes { get { return fShapes; } }
    }//Page

    public class Shapes : IEnumerable {
        private List<Shape> fItems = new List<Shape>();

        public Shape Add(string Name) {
            Shape S = new Shape(Name);
            fItems.Add(S);
            return S;
        }//Add()

        public int Count { get { return fItems.Count; } }

        /// <summary>
        /// 1-based, as in Visio; like Visio, it throws where there is no such shape.
        /// </summary>
        public Shape this[object Index] {
            get {
                int Ix0 = Convert.ToInt32(Index) - 1;
                if ((Ix0 < 0) || (Ix0 >= fItems.Count)) throw new COMException("Invalid sheet identifier.");
                return fItems[Ix0];
            }
        }

        public Shape get_ItemU(object Index) { return this[Index]; }

        public IEnumerator GetEnumerator() { return fItems.GetEnumerator(); }
    }//Shapes

    public class Shape {
        private Dictionary<string, Cell> fCells = new Dictionary<string, Cell>();

        public Shape(string AName) { Name = AName; Text = ""; }

        public string Name { get; set; }
        public string Text { get; set; }

        /// <summary>
        /// Every cell exists; one never written holds the formula "0".
        /// </summary>
        public Cell get_Cells(string LocalName) {
            Cell C;
            if (!fCells.TryGetValue(LocalName, out C)) {
                C = new Cell();
                fCells.Add(LocalName, C);
            }
            return C;
        }//get_Cells()
    }//Shape

    public class Cell {
        public string Formula { get; set; } = "0";

        /// <summary>
        /// The number that the formula holds, rounded; units are not converted.
        /// </summary>
        public int get_ResultInt(VisUnitCodes UnitsNameOrCode, int Round) {
            return (int)Math.Round(double.Parse(Formula, CultureInfo.InvariantCulture));
        }//get_ResultInt()
    }//Cell

}//Microsoft.Office.Interop.Visio
