using System;

namespace MimeDor
{
    public class Coord
    {
        public int x;
        public int y;
        public int lung;
        public int lat;
        public int asez;
        public String FontNume; //numele fontului
        public int FontSize;    //dimensiunea
        public int FontStil;    //stilul
        public String PrintD;   //daca se tiparesc cu commandele de comanda de tiparire sau nu

        /// <summary>
        /// New record starts empty: all numbers zero, no font name, print flag "0".
        /// </summary>
        public Coord() { x=0; y=0; lat=0; lung=0; asez=0; FontStil=0; FontSize=0; FontNume=""; PrintD="0";}
        /// <summary>
        /// Copies position, size, alignment, font size and style only; font name resets to empty
        /// and print flag to "0", so callers must set them afterward.
        /// </summary>
        public Coord(Coord n) { x = n.x; y = n.y; lat = n.lat; lung = n.lung; asez = n.asez; FontSize = n.FontSize; FontStil = n.FontStil; FontNume = ""; PrintD = "0"; }

    }
}
