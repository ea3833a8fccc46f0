/*
 * Declares a disposable contract that merges a list of PDF file paths into one output file and
 * returns a path.
 */
using System;
using System.Collections.Generic;

namespace VELVENEX.Export.Controllers
{
    public interface IMergePdfFilesToOneController : IDisposable
    {
        string MergePdfFilesToOne(string outFilePath, IList<string> pdfList);
    }
}
