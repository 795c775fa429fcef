/*
 * Holds a bitmap as a flat BitArray of on/off dots plus its Height and Width; the class stores
 * these values and checks nothing about them.
 */
using System.Collections;
using System.Data.Common;
using System.Windows.Forms;
using RestSharp;

using Newtonsoft.Json;
using Newtonsoft.Json.Converters;
using Newtonsoft.Json.Linq;

namespace POS
{
    internal class BitmapData
    {
        public BitArray Dots
        {
            get;
            set;
        }

        public int Height
        {
            get;
            set;
        }

        public int Width
        {
            get;
            set;
        }
    }
}
