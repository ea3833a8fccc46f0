using System.ComponentModel;

namespace VELVENEX.BlogEngine
{
    /// <summary>
    /// Kind of a blog post. The description is the blog's category id (BlogController.CATEGORY_*),
    /// the category is the name shown for it.
    /// </summary>
    public enum PostType
    {
        [Category("Ogólne")]
        Any,

        [Description(BlogController.CATEGORY_EDITOR)]
        [Category("Edytor")]
        Editor,

        [Description(BlogController.CATEGORY_IMPORTANT)]
        [Category("Ważne")]
        Important
    }
}
