using CostAssistant.ServiceReference;
using System;
using System.Collections.ObjectModel;
using System.Runtime.Serialization.Formatters.Binary;

namespace costassistant.toolbox
{
    class SaveToDisk
    {
        public static bool save<T>(ObservableCollection<T> collection,String path) {
            bool result = false;
            try{
                String fileName=path;
                System.IO.Stream writer = new System.IO.FileStream(fileName, System.IO.FileMode.Create, System.IO.FileAccess.ReadWrite, System.IO.FileShare.ReadWrite);  //创建此流的使用者
                BinaryFormatter format = new BinaryFormatter();  //创建序列化方法
                format.Serialize(writer, collection);  //执行序列化
                writer.Close();  //文件保存后，且通常不会被系统访问，故我们关闭这个文件流
                result = true;
            }catch(Exception e){
                result = false;
            }
            return result;
        }

        public static ExtResult open(String path) {
            ExtResult result = new ExtResult();
            try
            {
                String fileName = path;
                BinaryFormatter format = new BinaryFormatter();  //创建序列化方法 
                System.IO.Stream reader = new System.IO.FileStream(fileName, System.IO.FileMode.Open, System.IO.FileAccess.Read, System.IO.FileShare.ReadWrite);  //创建此流的使用者
                result.obj = format.Deserialize(reader);
                result.success = true;
            }
            catch (Exception e)
            {
                result.success = false;  
            }
            return result;
        }

        /// <summary>
        /// Puts the rows of an opened file in place of the grid's rows, so that whoever holds the
        /// collection sees them. False, and nothing changed, when the file holds no such rows.
        /// </summary>
        public static bool copyInto<T>(object saved, ObservableCollection<T> rows)
        {
            ObservableCollection<T> savedRows = saved as ObservableCollection<T>;
            if (savedRows == null)
            {
                return false;
            }
            rows.Clear();
            foreach (T row in savedRows)
            {
                rows.Add(row);
            }
            return true;
        }
    }
}
