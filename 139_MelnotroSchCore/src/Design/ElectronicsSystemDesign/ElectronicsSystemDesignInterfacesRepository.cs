/*
 * Looks up predefined bus interfaces and their signal names by interface name. The table is
 * static, so every repository instance reads the same entries, including instances made by the
 * copy constructor.
 */
using System;
using System.Collections.Generic;

namespace Melnotro.Sch.Core.Design.ElectronicsSystemDesign
{
    public class ElectronicsSystemDesignInterfacesRepository
    {
        /// <summary>
        /// Keys compare case-insensitively, so "spi" and "Spi" both find the SPI entry; the
        /// signal-name sets use the default case-sensitive comparer.
        /// </summary>
        private static readonly IReadOnlyDictionary<string, ElectronicsSystemDesignInterface> Interfaces =
            new Dictionary<string, ElectronicsSystemDesignInterface>(StringComparer.OrdinalIgnoreCase)
            {
                { "SPI", new ElectronicsSystemDesignInterface("SPI", new HashSet<string> { "MISO", "MOSI", "SCK", "CS" }) },
                { "I2C", new ElectronicsSystemDesignInterface("I2C", new HashSet<string> { "SDA", "SCL" }) },
                { "CAN", new ElectronicsSystemDesignInterface("CAN", new HashSet<string> { "CAN_H", "CAN_L" }) },
                { "UART", new ElectronicsSystemDesignInterface("UART", new HashSet<string> { "TX", "RX" }) }
            };

        public ElectronicsSystemDesignInterfacesRepository() { }

        public ElectronicsSystemDesignInterfacesRepository(ElectronicsSystemDesignInterfacesRepository esdInterfacesRepository) { }

        public bool TryGetInterfaceByName(string name, out ElectronicsSystemDesignInterface @interface)
        {
            return Interfaces.TryGetValue(name, out @interface);
        }
    }
}
