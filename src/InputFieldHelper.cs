/*
 * Filters typing in an InputField by rejecting surrogate characters, the halves of characters
 * outside the Basic Multilingual Plane such as many emoji; all other characters pass.
 */
using UnityEngine;
using UnityEngine.UI;
 
 public class InputFieldHelper : MonoBehaviour
 {
    public InputField inputObj;
    void Start()
    {
        inputObj.onValidateInput = onValidateInput;
    }
    void Update()
    {
       
    }
 
    public char onValidateInput(string text, int charIndex, char addedChar)
    {
        if (char.IsSurrogate(addedChar))
        {
            return '\0';
        }
        else
        {
            return addedChar;
        }
    }
 }
