using System;
using UnityEngine;

[Serializable]
public class tochcontroller : MonoBehaviour
{
}
