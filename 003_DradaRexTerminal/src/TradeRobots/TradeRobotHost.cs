using DradaRex.TradeRobots.Api;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Reflection;

namespace DradaRex.Terminal.TradeRobots
{
    /// <summary>
    /// Предоставляет прослойку между торговым роботом и его окружением.
    /// </summary>
    class TradeRobotHost : MarshalByRefObject
    {
        /// <summary>
        /// Неограниченное время жизни объекта.
        /// </summary>
        public override object InitializeLifetimeService()
        {
            // Returning null gives the remoting lease no expiry, so the host proxy stays valid for
            // as long as the robot's domain is alive.
            return null;
        }

        /// <summary>
        /// Домен приложения, где запускается робот.
        /// </summary>
        public AppDomain AppDomain { get; set; }

        DradaRex.TradeRobots.Api.TradeRobot _tradeRobot;

        Model.TradeRobotDescription _robotDescription;
        /// <summary>
        /// Описание торгового робота.
        /// </summary>
        public Model.TradeRobotDescription TradeRobotDescription
        {
            get { return _robotDescription; }
        }

        /// <summary>
        /// Является ли торговый робот индикатором.
        /// </summary>
        public bool IsIndicator
        {
            get
            {
                // An indicator is a robot whose type derives from TradeIndicator; this throws if
                // no robot has been created yet.
                return _tradeRobot is TradeIndicator;
            }
        }

        /// <summary>
        /// Отображается ли индикатор в отдельном окне.
        /// </summary>
        public bool IsIndicatorSeparateWindow
        {
            get
            {
                // Only attributes declared on the robot's own class count, because inherit is
                // false.
                return _tradeRobot.GetType().GetCustomAttributes(false).Any(attr => attr is IndicatorSeparateWindowAttribute);
            }
        }

        /// <summary>
        /// Создание экземпляра робота.
        /// </summary>
        /// <param name="robotDescription">Описание робота.</param>
        public void CreateTradeRobot(Model.TradeRobotDescription robotDescription)
        {
            _robotDescription = robotDescription;

            try
            {
                // LoadFile loads the assembly into the domain that runs this host. GetType returns
                // null if the type name is not found, and CreateInstance then throws, so that case
                // ends in the catch below.
                Type trType = Assembly.LoadFile(robotDescription.FileName).GetType(robotDescription.TypeName);

                // The "as" cast gives null when the type is not a TradeRobot, which is turned into
                // the explicit load error below.
                _tradeRobot = Activator.CreateInstance(trType) as TradeRobot;
                if (_tradeRobot == null)
                {
                    throw new TradeRobotLoadException(robotDescription, "Can't create Trade Robot instance.");
                }
            }
            catch (Exception ex)
            {
                // Every load failure, including the one thrown just above, is rethrown as
                // TradeRobotLoadException with the original as its inner exception.
                throw new TradeRobotLoadException(robotDescription, ex.Message, ex);
            }
        }

        /// <summary>
        /// Запусит выполнение обработчика события Init.
        /// </summary>
        public void TradeRobotInit()
        {
            _tradeRobot.Init();
        }

        /// <summary>
        /// Запустит выполнение обработчика события Deinit.
        /// </summary>
        public void TradeRobotDeinit()
        {
            _tradeRobot.Deinit();
        }

        /// <summary>
        /// Запустит выполнение обработчика события Start.
        /// </summary>
        /// <param name="bid">Цена покупки.</param>
        /// <param name="ask">Цена продажи.</param>
        public void TradeRobotStart(double bid, double ask)
        {
            _tradeRobot.Start(bid, ask);
        }

        /// <summary>
        /// Устанавливает контекст торгового робота.
        /// </summary>
        /// <param name="context">Контекст торгового робота.</param>
        public void SetTradeRobotContext(TradeRobotContext context)
        {
            // Both properties get the same context object, so the context must be assignable to
            // the type of each property.
            string[] propertyNames = { "Terminal", "SelectedChart" };
            foreach (string pn in propertyNames)
            {
                // The lookup is on the TradeRobot base type and includes non-public members, so a
                // robot subclass cannot hide or replace these setters.
                PropertyInfo prop = typeof(TradeRobot).GetProperty(pn, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
                if (prop == null)
                {
                    throw new TradeRobotLoadException(_robotDescription, "Property " + pn + " not found.");
                }

                prop.SetValue(_tradeRobot, context, null);
            }
        }

        /// <summary>
        /// Возвращает параметры торгового робота.
        /// </summary>
        /// <returns>Параметры торгового робота.</returns>
        public TradeRobotProperty[] GetTradeRobotProperties()
        {
            List<TradeRobotProperty> robotProperties = new List<TradeRobotProperty>();

            // DeclaredOnly limits the list to properties declared on the robot's own class, so
            // base class members such as Terminal are never exposed as settings.
            PropertyInfo[] properties = _tradeRobot.GetType().GetProperties(BindingFlags.Instance | BindingFlags.DeclaredOnly | BindingFlags.Public | BindingFlags.SetProperty);
            foreach (PropertyInfo prop in properties)
            {
                // SetProperty does not filter GetProperties; a setting needs a public setter, so
                // get-only properties, which could not be written back, are skipped.
                if (prop.GetSetMethod() == null)
                    continue;

                // Check property type.
                if (prop.PropertyType != typeof(int) && prop.PropertyType != typeof(bool) && prop.PropertyType != typeof(double)
                    && prop.PropertyType != typeof(string) && prop.PropertyType != typeof(DradaRex.TradeRobots.Api.Color))
                {
                    // Only int, bool, double, string and Color settings are listed; properties of
                    // any other type are silently skipped.
                    continue;
                }

                // Create Trade Robot property.
                TradeRobotProperty trProperty = new TradeRobotProperty();
                trProperty.Name = prop.Name;
                // The display name falls back to the property name unless a Description attribute
                // is present.
                trProperty.DisplayName = prop.Name;
                trProperty.PropertyType = prop.PropertyType;
                trProperty.Value = prop.GetValue(_tradeRobot, null);

                // Check description attribute.
                var attributes = prop.GetCustomAttributes(false);
                DescriptionAttribute descriptionAttribute = attributes.FirstOrDefault(attr => attr is DescriptionAttribute) as DescriptionAttribute;
                if (descriptionAttribute != null)
                {
                    trProperty.DisplayName = descriptionAttribute.Description;
                }

                robotProperties.Add(trProperty);
            }

            return robotProperties.ToArray();
        }

        /// <summary>
        /// Устанавливает параметр торгового робота
        /// </summary>
        /// <param name="name">Имя параметра.</param>
        /// <param name="value">Значение параметра.</param>
        public void SetTradeRobotProperty(string name, object value)
        {
            // Unlike the listing above, this lookup takes any public property, including inherited
            // ones and types that are not listed. SetValue throws if the value type does not
            // match.
            PropertyInfo prop = _tradeRobot.GetType().GetProperty(name);
            if (prop == null)
            {
                throw new TradeRobotLoadException(_robotDescription, "Property " + name + " not found.");
            }

            prop.SetValue(_tradeRobot, value, null);
        }
    }
}
