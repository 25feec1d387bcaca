/*
 * Declares two nested classes whose auto-properties are all private, so code outside each class
 * can neither read nor set them.
 */
using System;
using System.Web;

namespace HGrid_Updating.Models
{
    public class DataModel
    {
        public class C1
        {
            private short id {
                get;
                set;
            }

            /// <summary>
            /// Nullable, unlike id here and c1_id in C2.
            /// </summary>
            private Nullable<short> c1_id {
                get;
                set;
            }
        }

        public class C2
        {
            private short c1_id {
                get;
                set;
            }

            private string s {
                get;
                set;
            }
        }
    }
}
