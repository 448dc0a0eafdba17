public enum eIP_ADDRESS_MODE { AUTO_IP, STATIC };
