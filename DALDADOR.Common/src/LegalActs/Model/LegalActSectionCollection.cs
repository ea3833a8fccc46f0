namespace DALDADOR.Common.LegalActs.Model
{
  /// <summary>
  /// A collection (zbiór) the act belongs to. Two entries are equal when id and name match.
  /// </summary>
  public class LegalActSectionCollection
  {
    public int Id { get; set; }
    public string Name { get; set; }

    public LegalActSectionCollection(int id, string name)
    {
      this.Id = id;
      this.Name = name;
    }

    public override bool Equals(object obj)
    {
      var collection = obj as LegalActSectionCollection;
      return collection != null && collection.Id == this.Id && collection.Name == this.Name;
    }

    public override int GetHashCode()
    {
      return Id;
    }
  }
}
