/*
 * Attribute that tags any target with a list of ApplicationTypes values; IsMemberOf tells whether
 * a given value is in that list.
 */
using Solmeren.CommonClasses.Licensing;
using System;
using System.Linq;

namespace System {
    [AttributeUsageAttribute(AttributeTargets.All)]
    public class MemebershipAttribute : Attribute {
        public ApplicationTypes[] Memebrships { get; set; }
        public MemebershipAttribute(params ApplicationTypes[] memebrships) {
            this.Memebrships = memebrships;
        }

        /// <summary>
        /// Linear search; when no values were given, the list is empty and the answer is false.
        /// </summary>
        public bool IsMemberOf(ApplicationTypes memebrship) {

            foreach (var item in this.Memebrships) {
                if (item == memebrship) {
                    return true;
                }
            }
            return false;
        }
    }
}
