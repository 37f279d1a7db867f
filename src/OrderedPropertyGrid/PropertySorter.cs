/*
 * Type converter that makes a property grid show an object's properties in a chosen order.
 * GetProperties reads each property's PropertyOrderAttribute, using 0 when the attribute is
 * absent, and pairs each property name with its order. It sorts the pairs by order and then by
 * name, and passes the resulting name list to the descriptor collection's Sort. PropertyOrderPair
 * provides that comparison, and PropertyOrderAttribute carries the number.
 */
using System;
using System.Collections;
using System.ComponentModel;
using System.Resources;

namespace OrderedPropertyGrid
{
    public class PropertySorter : ExpandableObjectConverter
    {
        public override bool GetPropertiesSupported(ITypeDescriptorContext context)
        {
            // Passes null instead of the context, so the answer does not depend on where the grid
            // asks.
            return base.GetPropertiesSupported(null);
        }

        public override PropertyDescriptorCollection GetProperties(ITypeDescriptorContext context, object value, Attribute[] attributes)
        {
            PropertyDescriptorCollection pdc = TypeDescriptor.GetProperties(value, attributes);
            ArrayList orderedProperties = new ArrayList();

            foreach (PropertyDescriptor pd in pdc)
            {
                Attribute attribute = pd.Attributes[typeof(PropertyOrderAttribute)];
                if (attribute != null)
                {
                    PropertyOrderAttribute poa = (PropertyOrderAttribute)attribute;
                    orderedProperties.Add(new PropertyOrderPair(pd.Name, poa.Order));
                }
                else
                {
                    // Properties without the attribute get order 0. They sort by name among the
                    // properties marked 0, after negative orders and before positive ones.
                    orderedProperties.Add(new PropertyOrderPair(pd.Name, 0));
                }
            }

            orderedProperties.Sort();

            ArrayList propertyNames = new ArrayList();
            foreach (PropertyOrderPair pop in orderedProperties)
            {
                propertyNames.Add(pop.Name);
            }

            // Sort returns a new collection with the named properties first, in the order of the
            // list.
            return pdc.Sort((string[])propertyNames.ToArray(typeof(string)));
        }
    }

    [AttributeUsage(AttributeTargets.Property)]
    public class PropertyOrderAttribute : Attribute
    {
        private int _order;

        public PropertyOrderAttribute(int order)
        {
            _order = order;
        }

        public int Order
        {
            get { return _order; }
        }
    }

    public class PropertyOrderPair : IComparable
    {
        private int _order;
        private string _name;

        public string Name
        {
            get { return _name; }
        }
                
        public PropertyOrderPair(string name, int order)
        {
            _order = order;
            _name = name;
        }

        /// <summary>
        /// Lower order comes first, and equal orders fall back to a culture-sensitive comparison of
        /// names. For example, (B, 1) sorts before (A, 2), and (A, 1) sorts before (B, 1). The cast
        /// throws if obj is not a PropertyOrderPair.
        /// </summary>
        public int CompareTo(object obj)
        {
            int otherOrder = ((PropertyOrderPair)obj)._order;
            if (otherOrder == this._order)
            {
                string otherName = ((PropertyOrderPair)obj)._name;
                return string.Compare(_name, otherName);
            }
            else if (otherOrder > _order)
            {
                return -1;
            }
            return 1;
        }
    }
}
