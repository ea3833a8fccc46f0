/*
 * Turns the public properties of an object into an XElement tree by reflection, and fills an
 * object's properties back from such a tree. Serialize writes a root element named after the
 * object's type, with one child per supported property, recursing into class-typed properties.
 * Deserialize walks the children of a given element, matches them to properties by name and
 * converts the text back, creating missing nested objects before recursing. Supported values are
 * strings, Int32, Double, bool, enums stored as integers, Color stored as its ARGB integer, and
 * nested classes. Properties of any other type are skipped in both directions.
 */
using System;
using System.Linq;
using System.Drawing;
using System.Xml.Linq;
using System.Reflection;
using System.IO;
using System.Text;

namespace Solmeren.CommonClasses.Linq.Xml
{
    /// <summary>
    /// Class responsible for serialization and deserialization of classes
    /// Mainly used to save/load settings of applications
    /// </summary>
    public sealed class XSerializer
    {
        /// <summary>
        /// Gets object wich has been read from XML file (it is never set by object one wants to serialize)
        /// </summary>
        public Object UnserilizedObject { get; private set; }
        /// <summary>
        /// Gets XML node wich contains all serialized data of the object
        /// </summary>
        public XElement SerializedObject { get; private set; }
        /// <summary>
        /// Containes user defined string wich will be used as comment for besrializd object (in XML file)
        /// </summary>
        public String CommentInfo { get; set; }
        /// <summary>
        /// Containes user defined attribute of serialized element (in XML file)
        /// </summary>
        public String CustomAttribute { get; set; }
        /// <summary>
        /// Creates new instance of XML serializer
        /// </summary>
        public XSerializer() { }
        /// <summary>
        /// Serializes object into XElement structure
        /// </summary>
        /// <param name="o">Object which is to be serialized to XML (Object is serialized underneath his name)</param>
        /// <returns>Returns true if serialization was successful, otherwise false is returned</returns>
        public Boolean Serialize(Object o)
        {
            // A null object returns false and leaves both properties unchanged.
            if (o != null)
            {
                try
                {
                    // Stored first because the parameterless serialize reads the object from this
                    // property.
                    UnserilizedObject = o;
                    serialize();
                    return true;
                }
                catch(Exception ex)
                {
                    throw ex;                                  
                }
            }
            return false;
        }
        /// <summary>
        /// Deserializes XML into object created in application
        /// </summary>
        /// <param name="x">XML node (XElement) which has to be deserialized into an object passed in "o" parameter. This XML element has to be child of parent element which has the same name as object "o"</param>
        /// <param name="o">Object in which deserialized link must point at "x" node. Parent node of "x" has to have the same name as object "o"</param>
        public void Deserialize(XElement x, Object o)
        {
            // x is the element whose child elements carry the property values, such as the root
            // element written by Serialize.
            SerializedObject = x;
            UnserilizedObject = o;
            deserialize(x, o);
        }
        /// <summary>
        /// Same as Deserialize(XElement x, Object o) but takes XML file and the 'parent element is ignored.<BR />
        /// the parent to wich deserialization takes place is the root of input file. The object passed in "o" parameter has to have the same name as root element in input XML file
        /// </summary>
        /// <param name="filename">Input file from with data are accessed</param>
        /// <param name="o">Object wich will be initialized (with values from input file)</param>
        public void Deserialize(String filename, Object o)
        {
            if (File.Exists(filename))
            {
                try
                {
                    // The file's root element is mapped onto o directly; its name is never
                    // compared with the object's type.
                    Deserialize(XElement.Load(filename), o);
                }
                catch (Exception ex)                
                {
                    // Both load and mapping errors are wrapped, with the original kept as the
                    // inner exception.
                    throw new Exception("Can't create object based on XML file.\r\n" + ex.Message, ex);                    
                }
            }
            else
                throw new FileNotFoundException("Specified XML file not found");
        }
        /// <summary>
        /// Internal deserialization method. Maps parent XML node into passed in object
        /// </summary>
        /// <param name="parent">XML node for which child nodes we are searching deserialization data</param>
        /// <param name="o">Object wich will be populated (deserialized) with values spcified in XML</param>
        private void deserialize(XElement parent, Object o)
        {
            if (o != null)
            {
                Type t = o.GetType();
                if (t != null)
                {
                    // Only public instance properties are considered, the same set that Serialize
                    // writes.
                    PropertyInfo[] pi = t.GetProperties(BindingFlags.Instance | BindingFlags.Public | BindingFlags.SetProperty);
                
                    if ((pi != null) && pi.Length > 0)
                    {
                        foreach (PropertyInfo item in pi)
                        {                
                            Type type = item.PropertyType;

                            // Children are matched by local name. When several share a name only
                            // the first is used, and a property with no matching element keeps its
                            // current value.
                            var elements = from xe in parent.Elements()
                                           where xe.Name.LocalName == item.Name
                                           select xe;

                            // Read-only properties are still processed when class-typed, so an
                            // existing nested object can be filled in place.
                            if (elements.Count() > 0 && (item.CanWrite || (type.IsClass && type != typeof(String))))
                            {
                                XElement el = elements.First();
                                String propertyValue = el.Value;
                                if (type.IsEnum || (type == typeof(Int32)))
                                    item.SetValue(o, propertyValue.ToInt(), null);
                                else if (type == typeof(String))
                                    item.SetValue(o, propertyValue, null);
                                else if (type == typeof(bool))
                                    item.SetValue(o, propertyValue.ToBoolean(), null);
                                else if (type == typeof(Double))
                                    item.SetValue(o, propertyValue.ToDouble(), null);
                                else if (type == typeof(Color))
                                    item.SetValue(o, Color.FromArgb(propertyValue.ToString().ToInt()), null);
                                else if (type.IsClass)
                                { 
                                    Object control = item.GetValue(o, null);
                                    if (control == null)
                                    {
                                        // A null nested object is created through its
                                        // parameterless constructor and assigned before recursing
                                        // into its element.
                                        control = Activator.CreateInstance(type);
                                        item.SetValue(o, control, null);
                                    }
                                    deserialize(el, item.GetValue(o, null));
                                } 
                            } 
                        }
                    }
                }
            }
        }
        /// <summary>
        /// Serialization of passed in object into XML. Object would be placed in root of future XML file
        /// </summary>
        private void serialize()
        {
            // A null parent tells the recursive method to create the root element.
            serialize(UnserilizedObject, null);
        }
        /// <summary>
        /// Internal serialization method
        /// </summary>
        /// <param name="o">Object which is to be serialized to XML</param>
        /// <param name="parent">Node in XML which represents parent of new XML object node that will be created in this function</param>
        private void serialize(Object o, XElement parent)
        {
            if (o != null)
            {
                Type t = o.GetType();
                if (t != null)
                {
                    PropertyInfo[] pi = t.GetProperties(BindingFlags.Instance | BindingFlags.Public);
                    if ((pi != null) && pi.Length > 0)
                    {
                        // Only the outermost call creates SerializedObject, adding the Name
                        // attribute and the comment only when they are non-empty. An object with
                        // no public properties never reaches this point, so SerializedObject keeps
                        // its previous value.
                        if (parent == null)
                        {
                            SerializedObject = new XElement(t.Name);
                            if(!String.IsNullOrEmpty(CustomAttribute))
                                SerializedObject.Add(new XAttribute("Name", CustomAttribute));
                            if(!String.IsNullOrEmpty(CommentInfo))
                                SerializedObject.Add(new XComment(CommentInfo));
                            parent = SerializedObject;
                        }

                        foreach (PropertyInfo pInfo in pi)
                        {
                            // Indexers are skipped because GetValue without arguments cannot read
                            // them.
                            if (pInfo.GetIndexParameters().Length > 0)
                                continue;
                            Type type = pInfo.PropertyType;
                            if (type.IsEnum)
                            {
                                parent.Add(new XElement(pInfo.Name, pInfo.GetValue(o, null).ToInt())); // for now getting value as object
                            }
                            else if ((type == typeof(String)) || (type == typeof(Double)) || (type == typeof(Int32)) || (type == typeof(bool)))
                            {
                                object value = pInfo.GetValue(o, null);
                                string standardValue = String.Empty;
                                // A null value becomes '0' for numbers and 'False' for bool, and
                                // an empty element for strings.
                                if (value == null)
                                { 
                                    if ((type == typeof(Double)) || (type == typeof(Int32)))
                                        standardValue = "0";
                                    else if (type == typeof(bool))
                                        standardValue = "False";
                                }
                                parent.Add(new XElement(pInfo.Name, (value != null ? value.ToString() : standardValue)));
                            } 
                            else if (type == typeof(Color))
                            {
                                Color clrObj = (Color)pInfo.GetValue(o, null); // for now getting value as object                            
                                // Stored as the signed ARGB integer, which Deserialize passes back
                                // to Color.FromArgb.
                                parent.Add(new XElement(pInfo.Name, clrObj.ToArgb().ToString()));
                            }
                            else if (type.IsClass)
                            {
                                XElement xe = new XElement(pInfo.Name);
                                // A null nested value leaves xe empty, because the recursive call
                                // ignores null.
                                serialize(pInfo.GetValue(o, null), xe); // for now getting value as object
                                parent.Add(xe);
                            }
                        }
                    }
                }
            }
        }         
    }
}
