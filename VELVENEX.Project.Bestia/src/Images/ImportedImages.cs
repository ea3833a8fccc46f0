/*
 * Holds an array of image strings and two placement flags, with equality comparing both flags and
 * the array reference.
 */
using System;

namespace VELVENEX.Project.Bestia.Images
{
  public struct ImportedImages {
    public bool InsertImageInNewSection { get; set; }
    public bool InsertImageOnNewPage { get; set; }
    public string[] Images { get; set; }
    
    public static bool operator ==(ImportedImages obj1, ImportedImages obj2) {
      return obj1.Equals(obj2);
    }
    
    public static bool operator !=(ImportedImages obj1, ImportedImages obj2) {
      return !obj1.Equals(obj2);
    }
    
    public override int GetHashCode() {
      return base.GetHashCode();
    }
    
    public override bool Equals(object obj) {
      // Any argument that is not an ImportedImages, including null, returns false before the
      // unboxing cast below.
      if (!(obj is ImportedImages)) {
        return false;
      }
      
      return this.Equals((ImportedImages)obj);
    }
    
    private bool Equals(ImportedImages obj) {
      // Images is compared by reference, so two separate arrays with identical contents are not
      // equal.
      return (Images == obj.Images) && InsertImageInNewSection == obj.InsertImageInNewSection && InsertImageOnNewPage == obj.InsertImageOnNewPage;
    }
    
    public static ImportedImages Empty {
      get {
        // Empty equals any default-constructed instance, because these values match the struct
        // defaults.
        return new ImportedImages() {Images = null, InsertImageInNewSection = false, InsertImageOnNewPage = false};
      }
    }
  }
}
