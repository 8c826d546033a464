/*
 * Declares an empty TrimiteSMS class whose constructor does nothing at all.
 */
using System.Windows.Forms;
using System.Xml.Serialization;
using System.Security.Cryptography;
using System.Web;
using Newtonsoft.Json;

namespace MimeDor
{
    public class TrimiteSMS
    {
        public TrimiteSMS()
        {
           
        }
        
    }
    
}
