/*
 * Turns a tree of strings, bools, numbers, ArrayLists and string-keyed dictionaries into a
 * JSONObject tree and prints it as JSON text, and parses text back into a JSONObject. encode calls
 * jsonObjectify, which recurses through containers building one node per value, then prints the
 * root; decode hands the text straight to the JSONObject constructor.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using CJSON;

namespace CJSON
{
    public class JSONObjectExt
    {
        public JSONObjectExt()
        {

        }

        #region PUBLIC INTERFACE

        /// <summary>
        /// converts an object containing structure of dictionaries, array lists to a JSON string
        /// </summary>
        public static string encode(System.Object o)
        {
            // A root that jsonObjectify leaves null prints as null, as a value inside a container does.
            JSONObject jObj = jsonObjectify(o) ?? new JSONObject();
            return jObj.print();
        }

        public static JSONObject decode(string encodedStr)
        {
            return new JSONObject(encodedStr);
        }

        /// <summary>
        /// recursivly converts an object to a JSONObject
        /// </summary>
        public static JSONObject jsonObjectify(System.Object o)
        {

            // Stays null for a null value and for any type not matched below, such as a Hashtable,
            // a List<T> or a decimal, so those values come back as null.
            JSONObject jObj = null;
            if (o == null)
            {
                return jObj;
            }

            // Matching is by exact type, so a subclass of ArrayList or a Dictionary<string, int>
            // does not take the container branches.
            Type oType = o.GetType();
            if (oType == typeof(string))
            {
                jObj = new JSONObject();
                jObj.type = JSONObject.Type.STRING;
                jObj.str = (string)o;
            }
            else if (oType == typeof(System.Collections.ArrayList))
            {
                jObj = new JSONObject();
                jObj.type = JSONObject.Type.ARRAY;

                foreach (System.Object obj in (System.Collections.ArrayList)o)
                {
                    jObj.Add(jsonObjectify(obj));
                }
            }
            else if (oType == typeof(System.Collections.Generic.Dictionary<string, object>))
            {
                jObj = new JSONObject();
                jObj.type = JSONObject.Type.OBJECT;

                foreach (KeyValuePair<string, object> kvp in (System.Collections.Generic.Dictionary<string, object>)o)
                {
                    jObj.AddField(kvp.Key, jsonObjectify(kvp.Value));
                }
            }
            else if (oType.IsPrimitive)
            {
                if (typeof(bool) == oType)
                {
                    jObj = new JSONObject();
                    jObj.type = JSONObject.Type.BOOL;
                    jObj.b = (bool)o;
                }
                else
                {
                    // Every primitive other than bool becomes a double, so an int 3 is stored as
                    // 3.0 and a long above 2^53 loses precision.
                    double n = System.Convert.ToDouble(o);
                    jObj = new JSONObject();
                    jObj.type = JSONObject.Type.NUMBER;
                    jObj.n = n;
                }
            }
            return jObj;
        }

        #endregion
    }
}
