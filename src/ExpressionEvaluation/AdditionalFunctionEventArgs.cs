/*
 * Carries a named function call to an event handler, which reads Name and the arguments and sets
 * ReturnValue for the code that raised the event to read back.
 */
using System;

namespace ExpressionEvaluation
{
    /// <summary>
    /// 扩充函数参数
    /// </summary>
    public class AdditionalFunctionEventArgs : EventArgs
    {
        object[] _parameters;
        object _return;
        string _name = string.Empty;
        public AdditionalFunctionEventArgs(string name, object[] parameters)
        {
            _name = name;
            // The array is kept as given, not copied.
            _parameters = parameters;
        }

        /// <summary>
        /// 名字
        /// </summary>
        public string Name
        {
            get
            {
                return _name;
            }
        }

        /// <summary>
        /// 返回值
        /// </summary>
        public object ReturnValue
        {
            get
            {
                return _return;
            }
            set
            {
                _return = value;
            }
        }

        /// <summary>
        /// 方法参数数组
        /// </summary>
        public object[] GetParameters()
        {
            // Null stays null; otherwise a new array of the same length is returned, so replacing
            // its entries leaves the stored arguments unchanged, though the argument objects are
            // shared.
            if (_parameters == null)
                return null;

            object[] ret = new object[_parameters.Length];
            Array.Copy(_parameters, ret, ret.Length);

            return ret;
        }
    }
}
