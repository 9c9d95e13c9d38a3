/*
 * Pairs a language id, used as the save value and flag sprite name, with its display name.
 */
using UnityEngine;

public class Language
{
    public string id;
    public string name;

    public Language(string _id, string _name)
    {
        id = _id;
        name = _name;
    }
}
