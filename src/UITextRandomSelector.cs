/*
 * Puts one randomly chosen entry from a serialized list of string IDs onto a label each time the
 * component is enabled, resolving it through Info_Manager; Awake disables the component when the
 * label or the list is missing or empty.
 */
using UnityEngine;
using System.Collections.Generic;
using System;

public class UITextRandomSelector : MonoBehaviour
{
    [SerializeField] private UILabel _label;
    [SerializeField] private List<string> _stringPIDs;

    private void Awake()
    {
        if (_label == null || _stringPIDs == null || _stringPIDs.Count == 0)
            enabled = false;
    }

    private void OnEnable() { SelRandomText(); }

    private void SelRandomText()
    {
        UnityEngine.Random.seed = DateTime.Now.Millisecond;

        int r = UnityEngine.Random.Range(0, _stringPIDs.Count);
        Info_Manager.instance.String.SetLabel(_label, _stringPIDs[r]);
    }
}
