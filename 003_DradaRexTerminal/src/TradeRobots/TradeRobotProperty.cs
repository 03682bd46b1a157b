using System;

namespace DradaRex.Terminal.TradeRobots
{
    /// <summary>
    /// Класс для хранения свойств торго робота
    /// </summary>
    [Serializable]
    public class TradeRobotProperty
    {
        /// <summary>
        /// Имя свойства
        /// </summary>
        public string Name { get; set; }

        /// <summary>
        /// Название свойства для показа пользователю
        /// </summary>
        public string DisplayName { get; set; }

        /// <summary>
        /// Тип свойства
        /// </summary>
        public Type PropertyType { get; set; }

        /// <summary>
        /// Значение свойства
        /// </summary>
        public object Value { get; set; }
    }
}
