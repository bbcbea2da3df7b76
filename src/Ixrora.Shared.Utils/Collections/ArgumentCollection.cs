using System;
using System.Collections.Generic;
using System.Linq;

namespace Ixrora.Shared.Utils.Collections
{
    /// <summary>
    /// Коллекция строковых аргументов
    /// </summary>
     [Serializable]
    public class ArgumentCollection
    {
        private Dictionary<string, StartupArgument> _args;

        /// <summary>
        /// Конструктор
        /// </summary>
        /// <param name="arguments">Массив ветора входных(стартовых) параметров</param>
        protected ArgumentCollection(string[] arguments, string extractor)
        {
            // Keys are compared case-sensitively, and a repeated name makes Add throw.
            _args = new Dictionary<string, StartupArgument>();
            if (arguments != null)
            {
                arguments.ToList().ForEach(argument =>
                {
                    // Only the first character of extractor is used; with a null extractor the
                    // separator is '='. Only the first separator splits, so a value may contain it.
                    var arg = argument.Split(new char[] { (extractor != null) ? extractor[0] : '=' }, 2);
                    // One leading '-' or '/' is stripped from the name; an argument without a
                    // value is stored with a null entry, which CreateStartupArgument writes back
                    // without "=".
                    _args.Add((arg[0].StartsWith("-") || arg[0].StartsWith("/")) ? arg[0].Substring(1) : arg[0], (arg.Length > 1) ? new StartupArgument(arg[1]) : null);
                });
            }
        }

        /// <summary>
        /// Создание коллекции из базового массива строк
        /// </summary>
        /// <param name="arguments">Массив стартовых параметров приложения, модуля</param>
        public static ArgumentCollection GetArgumets(string[] arguments)
        {
            return GetArgumets(arguments, null);
        }

        /// <summary>
        /// Создание коллекции из базового массива строк
        /// </summary>
        /// <param name="arguments">Массив стартовых параметров приложения, модуля</param>
        public static ArgumentCollection GetArgumets(string arguments, char LineParserChar, string extractor)
        {
            // A null arguments string throws before any parsing.
            return GetArgumets(arguments.Split(LineParserChar), extractor);
        }

        /// <summary>
        /// Создание коллекции из базового массива строк
        /// </summary>
        /// <param name="arguments">Массив стартовых параметров приложения, модуля</param>
        public static ArgumentCollection GetArgumets(string[] arguments, string extractor)
        {
            return new ArgumentCollection(arguments, extractor);
        }

        /// <summary>
        /// Добавление нового аргумента
        /// </summary>
        /// <param name="name"></param>
        /// <param name="value"></param>
        public void Add(string name, string value)
        {
            // Throws if the name is already present; use SetValue to replace an existing one.
            _args.Add(name, new StartupArgument(value));
        }

        /// <summary>
        /// Изменение значения аргумента
        /// </summary>
        /// <param name="name"></param>
        /// <param name="value"></param>
        public void SetValue(string name, string value)
        {
            // Names that are absent are ignored rather than added.
            if (_args.ContainsKey(name))
            {
                _args[name] = new StartupArgument(value);
            }
        }

        /// <summary>
        /// Создание массива в виде аргументов командной строки
        /// </summary>
        /// <returns></returns>
        public string[] CreateStartupArgument()
        {
            string[] rval = new string[_args.Count];
            int ix = 0;
            foreach (string name in _args.Keys)
            {
                // Always written with a "-" prefix regardless of the prefix used on input.
                rval[ix] = "-" + name + ((_args[name] != null) ? "=" + (string)_args[name] : "");
                ix++;
            }
            return rval;
        }

        /// <summary>
        /// Проверка контента
        /// </summary>
        /// <param name="arg"></param>
        /// <returns></returns>
        public bool ContainsKey(string arg)
        {
            return _args.ContainsKey(arg);
        }

        /// <summary>
        /// Индексатор коллекции
        /// </summary>
        /// <param name="name"></param>
        /// <returns></returns>
        public StartupArgument this[string name]
        {
            get
            {
                // Missing names and names given without a value both return null, so the two cases
                // cannot be told apart here.
                return (_args.ContainsKey(name)) ? _args[name] : null;
            }
        }

        /// <summary>
        /// Количество аргументов
        /// </summary>
        public int Count { get { return _args.Count; } }

    }
}
