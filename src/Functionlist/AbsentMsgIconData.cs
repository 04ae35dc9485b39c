/*
 * Holds an icon's image and the file path it came from, as filled by the AbsentMessageIcon
 * lookups; both properties simply read and write the public fields.
 */
using System;
using System.Drawing;

namespace CA.Functionlist
{
    public class AbsentMsgIconData
    {
        public Image imageValue = null;
        public String imagePathValue = null;

        public Image Image
        {
            get
            {
                return imageValue;
            }
            set
            {
                imageValue = value;
            }
        }
        public String ImagePath
        {
            get
            {
                return imagePathValue;
            }
            set
            {
                imagePathValue = value;
            }
        }
    }
}
