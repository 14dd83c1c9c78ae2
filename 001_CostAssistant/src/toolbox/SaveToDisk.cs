using CostAssistant.ServiceReference;
using costassistant.model;
using costassistant.toolbox.gangjiegousuanliang;
using costassistant.toolbox.shizhengsuanliang;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Runtime.Serialization;
using System.Runtime.Serialization.Formatters.Binary;

namespace costassistant.toolbox
{
    class SaveToDisk
    {
        public static bool save<T>(ObservableCollection<T> collection,String path) {
            bool result = false;
            try{
                String fileName=path;
                // FileMode.Create truncates an existing file. If Serialize then fails, a partial
                // file stays behind and the method returns false.
                using (System.IO.Stream writer = new System.IO.FileStream(fileName, System.IO.FileMode.Create, System.IO.FileAccess.ReadWrite, System.IO.FileShare.ReadWrite))  //创建此流的使用者，保存后或出错时都关闭
                {
                    BinaryFormatter format = new BinaryFormatter();  //创建序列化方法
                    format.Serialize(writer, collection);  //执行序列化
                }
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
                // The binder must be set before Deserialize, so that every type name in the stream
                // goes through BindToType.
                format.Binder = new SavedTypesBinder();  //只读入本程序保存的类型
                using (System.IO.Stream reader = new System.IO.FileStream(fileName, System.IO.FileMode.Open, System.IO.FileAccess.Read, System.IO.FileShare.ReadWrite))  //创建此流的使用者
                {
                    result.obj = format.Deserialize(reader);
                }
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
            // The collection is cleared and refilled in place rather than replaced, so bindings to
            // this instance see the new rows. The earlier return leaves them untouched when the
            // element type differs.
            rows.Clear();
            foreach (T row in savedRows)
            {
                rows.Add(row);
            }
            return true;
        }

        /// <summary>
        /// Lets open read only what save writes: the rows of the four tools (and 市政算量's pair of
        /// row lists), the collections holding them and their field types. Any other type in a file
        /// stops the reading.
        /// </summary>
        class SavedTypesBinder : SerializationBinder
        {
            static readonly Type[] savedTypes = { typeof(object), typeof(string), typeof(CailiaotiaochaJisuan), typeof(GangJieGouJiSuan), typeof(GangType), typeof(GangUnit), typeof(Guandaojisuan), typeof(TuzhiWenti), typeof(WanggetufangJiSuanJieguo) };

            public override Type BindToType(string assemblyName, string typeName)
            {
                // This returns null when the name cannot be resolved. An unresolved name is
                // rejected the same way as a type outside the list.
                Type type = Type.GetType(typeName + ", " + assemblyName);
                if (type == null || !isSaved(type))
                {
                    throw new SerializationException("不能读入的类型：" + typeName);
                }
                return type;
            }

            static bool isSaved(Type type)
            {
                if (type.IsArray)
                {
                    return isSaved(type.GetElementType());
                }
                if (type.IsGenericType)
                {
                    Type definition = type.GetGenericTypeDefinition();
                    // Only these generic shapes, or a type nested in ObservableCollection<>, pass,
                    // and then only if every type argument passes too. For example, List<GangUnit>
                    // is accepted, while Dictionary<string,string> throws.
                    return (definition == typeof(ObservableCollection<>) || definition.DeclaringType == typeof(ObservableCollection<>) || definition == typeof(List<>) || definition == typeof(Nullable<>))
                        && Array.TrueForAll(type.GetGenericArguments(), isSaved);
                }
                // Arrays are judged by their element type, so GangUnit[] passes and a
                // non-primitive struct outside the list fails.
                return type.IsPrimitive || Array.IndexOf(savedTypes, type) >= 0;
            }
        }
    }
}
