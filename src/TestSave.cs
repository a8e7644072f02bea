/*
 * Round-trips a TestClass through IOHelper on Start: it creates the Save directory, writes the
 * default object to GameData.save, reads it back and logs the name, age and list.
 */
using System.Collections.Generic;
using UnityEngine;

public class TestSave : MonoBehaviour {

	// Use this for initialization
	void Start () {
        //使用IO助手，进行文件的生成
        IOHelper.CreateDirectory(Application.dataPath + "/Save");
        string pathA = Application.dataPath + "/Save" + "/GameData.save";

        //创建一个类
        TestClass save = new TestClass();     

        //储存
        IOHelper.SetData(pathA,save);

        //读取
        TestClass newSave = (TestClass)IOHelper.GetData(pathA,typeof(TestClass));
        Debug.Log(newSave.Name);

        Debug.Log(newSave.Age);

        // Logs the list object itself, not its elements.
        Debug.Log(newSave.Ints);

	}

    public class TestClass
    {
        public string Name;
        public float Age;
        public int Sex;
        public List<int> Ints;
        /// <summary>
        /// Sets every field, so a freshly built object has values to save.
        /// </summary>
        public TestClass()
        {
            Name = "张三";
            Age = 23;
            Sex = 1;
            List<int> A = new List<int>();
            A.Add(1);
            A.Add(2);
            A.Add(3);
            Ints = A;
        }
    }
}
