/*
 * Sorts signatures into a left list and a right list by their alignment, and returns them by row
 * index. This lets a two-column table be filled row by row.
 */
using System.Collections.Generic;
using System.Linq;

namespace VELVENEX.Editor.Jaltavel.DocBuilder.DocumentElements.Implementations.Signatures
{
    public class SignatureAligmentManager
    {
        private List<SignatureDataBaseModel> rightAlignSignatures = new List<SignatureDataBaseModel>();
        private List<SignatureDataBaseModel> leftAlignSignatures = new List<SignatureDataBaseModel>();

        private int maxListSize = 0;
        /// <summary>
        /// Computed from the current list counts each time it is read. For two left and three right
        /// it returns 3.
        /// </summary>
        public int MaxListSize
        {
            get
            {
                if (LeftAlignSignatures.Count > RightAlignSignatures.Count)
                {
                    return leftAlignSignatures.Count;
                }
                return RightAlignSignatures.Count;
            }
        }

        public List<SignatureDataBaseModel> RightAlignSignatures
        {
            get { return rightAlignSignatures; }
        }

        public List<SignatureDataBaseModel> LeftAlignSignatures
        {
            get { return leftAlignSignatures; }
        }

        /// <summary>
        /// Only Left goes to the left list, and every other value goes right. A null list is
        /// ignored. Repeated calls append to what was already added.
        /// </summary>
        public void SplitSignaturesToSides(List<SignatureDataBaseModel> signatures)
        {
            if (signatures == null) return;
            foreach (var sig in signatures)
            {
                if (sig.SignatureAlligment == SignatureTableTextAligmnet.Left)
                {
                    leftAlignSignatures.Add(sig);
                    maxListSize++;
                    continue;
                }
                rightAlignSignatures.Add(sig);
                maxListSize++;
            }
        }

        /// <summary>
        /// Any value other than Right reads the left list. An index beyond that side's count
        /// returns null, so with left [A, B] and right [C], index 1 on the right gives null.
        /// </summary>
        public SignatureDataBaseModel GeSignatureByIndex(int index, SignatureTableTextAligmnet signatureTableTextAligmnet)
        {
            if (signatureTableTextAligmnet == SignatureTableTextAligmnet.Right)
            {
                if (rightAlignSignatures.Count > index)
                {
                    return rightAlignSignatures[index];
                }
                return null;
            }
            else if (LeftAlignSignatures.Count > index)
            {
                return LeftAlignSignatures[index];
            }
            return null;
        }
    }
}
