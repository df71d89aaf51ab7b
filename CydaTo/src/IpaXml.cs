using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Controls;
using System.Xml.Linq;
using System.Windows;

namespace CydaTo
{
    /// <summary>
    /// Search helpers that compare only local names, so they work regardless of namespace prefixes.
    /// </summary>
    public static class IpaXml
    {
        #region 검색
        /// <summary>
        /// 첫번째 이름이 일치하는 element 검색
        /// </summary>
        /// <param name="parent"></param>
        /// <param name="name"></param>
        /// <returns></returns>
        public static XElement Element(XElement parent, string name)
        {
            XElement element = null;

            foreach (XElement child in parent.Elements())
            {
                if (child.Name.LocalName == name)
                {
                    element = child;
                    break;
                }
            }

            return element;
        }

        /// <summary>
        /// 깊이 검색을 통한 첫번째 이름이 일치하는 element 검색
        /// </summary>
        /// <param name="parent"></param>
        /// <param name="name"></param>
        /// <returns></returns>
        public static XElement Descendant(XElement parent, string name)
        {
            // Depth-first: direct children are checked before descending, and the first subtree
            // holding a match wins.
            XElement element = Element(parent, name);

            if (element == null && parent.HasElements)
            {
                foreach (XElement child in parent.Elements())
                {
                    element = Descendant(child, name);

                    if (element != null)
                        break;
                }
            }

            return element;
        }

        /// <summary>
        /// 계층 구조로 이루어진 이름에서 첫번째 이름이 일치하는 element 검색
        /// </summary>
        /// <param name="parent"></param>
        /// <param name="names"></param>
        /// <returns></returns>
        public static XElement Child(XElement parent, params string[] names)
        {
            XElement element = null;

            XElement child = parent;
            int i = 0;
            // Follows one name per level; stops early once a level has no match, leaving child
            // null.
            for (; i < names.Length && child != null; child = Element(child, names[i]), i++)
                ;

            // With no names the loop does nothing and null is returned rather than the parent.
            if (child != parent)
                element = child;

            return element;
        }

        /// <summary>
        /// 애트리뷰트 이름 및 값 포함 여부 체크
        /// </summary>
        /// <param name="parent"></param>
        /// <param name="attrs"></param>
        /// <returns></returns>
        public static bool HasAttributes(this XElement parent, params string[] attrs)
        {
            bool pass = true;
            HashSet<string> hash = new HashSet<string>();

            foreach (XAttribute attr in parent.Attributes())
                hash.Add(attr.Name.LocalName + ";" + attr.Value);

            int i;
            for (i = 0; i < attrs.Length; i++)
            {
                if (!hash.Contains(attrs[i]))
                {
                    pass = false;
                    break;
                }
            }

            return pass;
        }

        /// <summary>
        /// 애트리뷰트 이름 및 값을 모두 포함하는 첫번째 자식 element 검색
        /// </summary>
        /// <param name="parent"></param>
        /// <param name="attrs"></param>
        /// <returns></returns>
        public static XElement FindElement(this XElement parent, params string[] attrs)
        {
            bool pass;
            XElement ret = null;
            HashSet<string> hash = new HashSet<string>();

            foreach (XElement child in parent.Elements())
            {
                hash.Clear();
                pass = true;

                foreach (XAttribute attr in child.Attributes())
                    hash.Add(attr.Name.LocalName + ";" + attr.Value);

                int i;
                for (i = 0; i < attrs.Length; i++)
                {
                    if (!hash.Contains(attrs[i]))
                    {
                        pass = false;
                        break;
                    }
                }

                if (pass)
                {
                    ret = child;
                    break;
                }
            }

            return ret;
        }

        /// <summary>
        /// 첫번째 이름이 일치하는 attribue 검색
        /// </summary>
        /// <param name="parent"></param>
        /// <param name="name"></param>
        /// <returns></returns>
        public static XAttribute Attribute(XElement parent, string name)
        {
            XAttribute attribute = null;

            foreach (XAttribute attr in parent.Attributes())
            {
                if (attr.Name.LocalName == name)
                {
                    attribute = attr;
                    break;
                }
            }

            return attribute;
        }
        #endregion
    }
}
