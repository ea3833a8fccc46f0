/*
 * Specializes the move-out-of-the-first-fragment repair for child elements whose local name is
 * "komentuj", lifting such an element out of a leading fragment to sit just before it.
 */
using System;

namespace VELVENEX.Editor.Core.DocumentModel.XmlRepairControllers
{
    internal class MoveCommentFromFirstFragmentController : MoveElementFromFirstFragmentController
    {
        public MoveCommentFromFirstFragmentController(Action<string, object[]> onXmlGenerateProgressChanged) : base(onXmlGenerateProgressChanged) { }

        public override string LocalName
        {
            get
            {
                return "komentuj";
            }
        }
    }
}
