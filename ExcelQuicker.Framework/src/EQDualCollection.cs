/*
 * Keeps pairs of an int key and a style, as EQDualValue objects, in an ArrayList in insertion
 * order; keys are not checked, so duplicates are kept, and enumeration yields the EQDualValue
 * objects themselves.
 */
using System;
 
namespace ExcelQuicker.Framework
{
  /// <summary>
  /// 内部用辅助的集合类
  /// </summary>
  [Serializable]
  class EQDualCollection
  {
    public EQDualCollection(){}
    private System.Collections.ArrayList mArrayValue=new System.Collections.ArrayList();

    public int Count{		
      get{
        return mArrayValue.Count;
      }
    }
    
    public void Add(int key,EQStyleBase objEQStyleBase){
	  EQDualValue aDualValue=new EQDualValue(key,objEQStyleBase);
      mArrayValue.Add(aDualValue);
    }
   
    public System.Collections.IEnumerator GetEnumerator(){
      return mArrayValue.GetEnumerator();
    }

    public void RemoveAll(){
      mArrayValue.Clear();
    }
  }
}
